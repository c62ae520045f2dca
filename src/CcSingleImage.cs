/*
 * A WPF templated control that finds the Image named PART_Image in its template and raises CcClick
 * with the current ImageValue when that image gets a left mouse press. ImageTSource and
 * ImageFSource are stored as dependency properties, but no code in this class reads them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace CommonControl
{
    [TemplatePart(Name = "PART_Image", Type = typeof(Image))]
    public class CcSingleImage : Control
    {
        #region Delegate, Event, ==> Client에서 Click 이벤트 발생시 처리하도록..
        /// <summary>
        /// The handler receives the ImageValue held at the moment of the press; the control does
        /// not toggle or otherwise change the value before passing it on.
        /// </summary>
        public delegate void OnClickEventArgs(Boolean Value);
        public event OnClickEventArgs CcClick;
        #endregion
        #region Dependency Propery
        public static readonly DependencyProperty ImageValueProperty = DependencyProperty.Register("ImageValue", typeof(Boolean), typeof(CcSingleImage), new UIPropertyMetadata(false));
        public static readonly DependencyProperty ImageTSourceProperty = DependencyProperty.Register("ImageTSource", typeof(BitmapImage), typeof(CcSingleImage), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ImageFSourceProperty = DependencyProperty.Register("ImageFSource", typeof(BitmapImage), typeof(CcSingleImage), new UIPropertyMetadata(null));

        public bool ImageValue
        {
            get { return (Boolean)GetValue(ImageValueProperty); }
            set { SetValue(ImageValueProperty, value); }
        }
        public BitmapImage ImageTSource
        {
            get { return (BitmapImage)GetValue(ImageTSourceProperty); }
            set { SetValue(ImageTSourceProperty, value); }
        }
        public BitmapImage ImageFSource
        {
            get { return (BitmapImage)GetValue(ImageFSourceProperty); }
            set { SetValue(ImageFSourceProperty, value); }
        }
        #endregion

        private Image p_Image;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                // If the template's PART_Image is not an Image, the cast throws, the empty catch
                // swallows it, and the control ends up with no click handling.
                p_Image = (Image)GetTemplateChild("PART_Image");
                if (p_Image != null)
                {
                    // Click 이벤트 사용했을때..
                    if (CcClick != null)
                    {
                        // The hand cursor is set only if a CcClick subscriber already exists when
                        // the template is applied, so handlers added after that leave the default
                        // cursor.
                        p_Image.Cursor = Cursors.Hand;
                    }
                    p_Image.MouseLeftButtonDown += new MouseButtonEventHandler(P_Image_MouseLeftButtonDown);
                }
            }
            catch (Exception)
            { }
        }

        private void P_Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (CcClick != null)
            {
                CcClick(ImageValue);
            }
        }
        static CcSingleImage()
        {
            // Makes WPF look up the default style keyed by this type; without a matching style
            // there is no template, so PART_Image is never found.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CcSingleImage), new FrameworkPropertyMetadata(typeof(CcSingleImage)));
        }
    }
}
