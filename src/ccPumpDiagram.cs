/*
 * A WPF templated control that only exposes three image-valued dependency properties for its style
 * or template to display. Unlike ccPump, SuctionState and Pause here are BitmapImage values rather
 * than numbers or flags, so callers pass the image to show directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CommonControl
{
    public class ccPumpDiagram : Control
    {
        #region Deoendency Propery
        /// <summary>
        /// All three properties default to null and accept only BitmapImage instances.
        /// </summary>
        public static readonly DependencyProperty SuctionStateProperty = DependencyProperty.Register("SuctionState", typeof(BitmapImage), typeof(ccPumpDiagram), new UIPropertyMetadata(null));
        public static readonly DependencyProperty PauseProperty = DependencyProperty.Register("Pause", typeof(BitmapImage), typeof(ccPumpDiagram), new UIPropertyMetadata(null));
        public static readonly DependencyProperty CoolPumpProperty = DependencyProperty.Register("CoolPump", typeof(BitmapImage), typeof(ccPumpDiagram), new UIPropertyMetadata(null));

        public BitmapImage SuctionState
        {
            get { return (BitmapImage)GetValue(SuctionStateProperty); }
            set { SetValue(SuctionStateProperty, value); }
        }
        public BitmapImage Pause
        {
            get { return (BitmapImage)GetValue(PauseProperty); }
            set { SetValue(PauseProperty, value); }
        }
        public BitmapImage CoolPump
        {
            get { return (BitmapImage)GetValue(CoolPumpProperty); }
            set { SetValue(CoolPumpProperty, value); }
        }
        #endregion
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {

            }
            catch
            { }
        }
        static ccPumpDiagram()
        {
            // The default style is looked up by this type; without one the control has no template
            // and renders nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ccPumpDiagram), new FrameworkPropertyMetadata(typeof(ccPumpDiagram)));
        }
    }
}
