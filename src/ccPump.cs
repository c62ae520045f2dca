/*
 * A WPF templated control for one pump tile: it wires a left mouse press on the Grid named
 * PART_Pump to the ccClick event, which reports the ClientHandle and BlowerNo values. The
 * remaining dependency properties hold state flags, an int SuctionState and a set of images, all
 * settable from XAML, bindings or styles. No code in this class reads those state or image
 * properties or chooses between the images. Click wiring happens in OnApplyTemplate, so a template
 * containing PART_Pump has to be applied before clicks can reach subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace CommonControl
{
    [TemplatePart(Name = "PART_Pump", Type = typeof(Grid))]
    public class ccPump : Control
    {
        /// <summary>
        /// Subscribers get the two identifying ints as they are at click time, so one handler can
        /// serve many pumps and tell them apart by these values.
        /// </summary>
        public delegate void OnClickEventArgs(int ClientHanle, int BlowerNo);
        public event OnClickEventArgs ccClick;
        #region Deoendency Propery
        /// <summary>
        /// Every property here is registered under the same name as its CLR wrapper; bindings and
        /// styles write through SetValue directly, so logic added to a wrapper's setter would not
        /// run for them.
        /// </summary>
        public static readonly DependencyProperty ClientHandleProperty = DependencyProperty.Register("ClientHandle", typeof(int), typeof(ccPump), new UIPropertyMetadata(0));
        public static readonly DependencyProperty BlowerNoProperty = DependencyProperty.Register("BlowerNo", typeof(int), typeof(ccPump), new UIPropertyMetadata(0));
        public static readonly DependencyProperty AbsorbStateProperty = DependencyProperty.Register("AbsorbState", typeof(bool), typeof(ccPump), new UIPropertyMetadata(false));
        public static readonly DependencyProperty PauseProperty = DependencyProperty.Register("Pause", typeof(bool), typeof(ccPump), new UIPropertyMetadata(false));
        /// <summary>
        /// SuctionState is a plain int defaulting to 0 with no validation or coercion, so any
        /// value, including negatives, is stored as given.
        /// </summary>
        public static readonly DependencyProperty SuctionStateProperty = DependencyProperty.Register("SuctionState", typeof(int), typeof(ccPump), new UIPropertyMetadata(0));
        /// <summary>
        /// The image properties all default to null; the registered type is BitmapImage, so
        /// assigning another kind of ImageSource fails at SetValue.
        /// </summary>
        public static readonly DependencyProperty AcrossProperty = DependencyProperty.Register("Across", typeof(BitmapImage), typeof(ccPump), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SuctionStopProperty = DependencyProperty.Register("SuctionStop", typeof(BitmapImage), typeof(ccPump), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SuctionStartProperty = DependencyProperty.Register("SuctionStart", typeof(BitmapImage), typeof(ccPump), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SuctionRunningProperty = DependencyProperty.Register("SuctionRunning", typeof(BitmapImage), typeof(ccPump), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SuctionClearProperty = DependencyProperty.Register("SuctionClear", typeof(BitmapImage), typeof(ccPump), new UIPropertyMetadata(null));
        public static readonly DependencyProperty EmptyProperty = DependencyProperty.Register("Empty", typeof(BitmapImage), typeof(ccPump), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SuctionPauseProperty = DependencyProperty.Register("SuctionPause", typeof(BitmapImage), typeof(ccPump), new UIPropertyMetadata(null));
        public static readonly DependencyProperty CoolPump_TProperty = DependencyProperty.Register("CoolPump_T", typeof(BitmapImage), typeof(ccPump), new UIPropertyMetadata(null));
        public static readonly DependencyProperty CoolPump_FProperty = DependencyProperty.Register("CoolPump_F", typeof(BitmapImage), typeof(ccPump), new UIPropertyMetadata(null));

        public int ClientHandle
        {
            get { return (int)GetValue(ClientHandleProperty); }
            set { SetValue(ClientHandleProperty, value); }
        }
        public int BlowerNo
        {
            get { return (int)GetValue(BlowerNoProperty); }
            set { SetValue(BlowerNoProperty, value); }
        }
        public bool AbsorbState
        {
            get { return (bool)GetValue(AbsorbStateProperty); }
            set { SetValue(AbsorbStateProperty, value); }
        }
        public bool Pause
        {
            get { return (bool)GetValue(PauseProperty); }
            set { SetValue(PauseProperty, value); }
        }
        public int SuctionState
        {
            get { return (int)GetValue(SuctionStateProperty); }
            set { SetValue(SuctionStateProperty, value); }
        }
        public BitmapImage Across
        {
            get { return (BitmapImage)GetValue(AcrossProperty); }
            set { SetValue(AcrossProperty, value); }
        }
        public BitmapImage SuctionStop
        {
            get { return (BitmapImage)GetValue(SuctionStopProperty); }
            set { SetValue(SuctionStopProperty, value); }
        }
        public BitmapImage SuctionStart
        {
            get { return (BitmapImage)GetValue(SuctionStartProperty); }
            set { SetValue(SuctionStartProperty, value); }
        }
        public BitmapImage SuctionRunning
        {
            get { return (BitmapImage)GetValue(SuctionRunningProperty); }
            set { SetValue(SuctionRunningProperty, value); }
        }
        public BitmapImage SuctionClear
        {
            get { return (BitmapImage)GetValue(SuctionClearProperty); }
            set { SetValue(SuctionClearProperty, value); }
        }
        public BitmapImage Empty
        {
            get { return (BitmapImage)GetValue(EmptyProperty); }
            set { SetValue(EmptyProperty, value); }
        }
        public BitmapImage SuctionPause
        {
            get { return (BitmapImage)GetValue(SuctionPauseProperty); }
            set { SetValue(SuctionPauseProperty, value); }
        }
        public BitmapImage CoolPump_T
        {
            get { return (BitmapImage)GetValue(CoolPump_TProperty); }
            set { SetValue(CoolPump_TProperty, value); }
        }
        public BitmapImage CoolPump_F
        {
            get { return (BitmapImage)GetValue(CoolPump_FProperty); }
            set { SetValue(CoolPump_FProperty, value); }
        }
        #endregion
        /// <summary>
        /// Holds the template part the click handler is attached to; it stays null when the
        /// template lacks PART_Pump or the part is not a Grid.
        /// </summary>
        private Grid gPump;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                // A PART_Pump that is not a Grid makes the cast throw; the empty catch hides this
                // and the control simply gets no click handling.
                gPump = (Grid)GetTemplateChild("PART_Pump");
                if (gPump != null)
                {
                    // The handler goes on whatever Grid the current template provides, so a newly
                    // applied template gets its own subscription on its own part.
                    gPump.MouseLeftButtonDown += new MouseButtonEventHandler(gPump_MouseLeftButtonDown);
                }
            }
            catch
            { }
        }

        void gPump_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ccClick != null)
            {
                // Both values are read through the wrappers at the time of the press, so a binding
                // update just before a click is reflected in the arguments.
                ccClick(ClientHandle, BlowerNo);
            }
        }
        static ccPump()
        {
            // Ties the control to a default style keyed by its type; without such a style there is
            // no template and therefore no PART_Pump to click.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ccPump), new FrameworkPropertyMetadata(typeof(ccPump)));
        }
    }
}
