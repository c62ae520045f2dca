/*
 * A WPF templated control that carries the display state of a rubber handling unit as dependency
 * properties: a set of images typed as BitmapSource and a set of boolean flags, all defaulting to
 * null or false. It has no template parts, no events and no logic of its own, and nothing in the
 * class relates any flag to any image. All behaviour, such as which image is shown for which flag,
 * must therefore come from its style, template or the bindings that set these properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CommonControl
{
    public class ccRubber : Control
    {
        /// <summary>
        /// The image properties use BitmapSource rather than BitmapImage, so any decoded or
        /// generated bitmap, not only a file-loaded BitmapImage, can be assigned.
        /// </summary>
        public static readonly DependencyProperty ScaleImageProperty = DependencyProperty.Register("ScaleImage", typeof(BitmapSource), typeof(ccRubber), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ConveyorImageProperty = DependencyProperty.Register("ConveyorImage", typeof(BitmapSource), typeof(ccRubber), new UIPropertyMetadata(null));

        /// <summary>
        /// RunImage and StopImage are independent values; setting one never clears or changes the
        /// other, since no change callbacks are registered.
        /// </summary>
        public static readonly DependencyProperty RunImageProperty = DependencyProperty.Register("RunImage", typeof(BitmapSource), typeof(ccRubber), new UIPropertyMetadata(null));
        public static readonly DependencyProperty StopImageProperty = DependencyProperty.Register("StopImage", typeof(BitmapSource), typeof(ccRubber), new UIPropertyMetadata(null));
        /// <summary>
        /// The sensor images come in a true and false pair; the class stores both and leaves any
        /// choice between them to whatever consumes the flags.
        /// </summary>
        public static readonly DependencyProperty Sensor_T_ImageProperty = DependencyProperty.Register("Sensor_T_Image", typeof(BitmapSource), typeof(ccRubber), new UIPropertyMetadata(null));
        public static readonly DependencyProperty Sensor_F_ImageProperty = DependencyProperty.Register("Sensor_F_Image", typeof(BitmapSource), typeof(ccRubber), new UIPropertyMetadata(null));

        /// <summary>
        /// Every flag defaults to false, so an unbound control shows the all-false state until
        /// values are supplied.
        /// </summary>
        public static readonly DependencyProperty ScaleRunValueProperty = DependencyProperty.Register("ScaleRunValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        public static readonly DependencyProperty ConveyorRunValueProperty = DependencyProperty.Register("ConveyorRunValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        public static readonly DependencyProperty ScaleSensorValueProperty = DependencyProperty.Register("ScaleSensorValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        public static readonly DependencyProperty ConveyorSensorValueProperty = DependencyProperty.Register("ConveyorSensorValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        public static readonly DependencyProperty DischargeValueProperty = DependencyProperty.Register("DischargeValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        /// <summary>
        /// ConveyorExist is an ordinary flag like the others; nothing in this class hides or
        /// disables anything when it is false.
        /// </summary>
        public static readonly DependencyProperty ConveyorExistProperty = DependencyProperty.Register("ConveyorExist", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        /// <summary>
        /// IsMovingRubber has no coercion against the limit or in-place flags, so any combination
        /// of these booleans can be set at once.
        /// </summary>
        public static readonly DependencyProperty IsMovingRubberProperty = DependencyProperty.Register("IsMovingRubber", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));

        /// <summary>
        /// The forward and retreat limit and in-place flags are four separate values; the class
        /// does not enforce that forward and retreat exclude each other.
        /// </summary>
        public static readonly DependencyProperty ForwardLimitValueProperty = DependencyProperty.Register("ForwardLimitValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        public static readonly DependencyProperty RetreatLimitValueProperty = DependencyProperty.Register("RetreatLimitValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        public static readonly DependencyProperty ForwardInPlaceValueProperty = DependencyProperty.Register("ForwardInPlaceValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        public static readonly DependencyProperty RetreatInPlaceValueProperty = DependencyProperty.Register("RetreatInPlaceValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));

        /// <summary>
        /// RunImageR and StopImageR form a second run and stop image pair alongside RunImage and
        /// StopImage; which pair is used, if any, is not decided here.
        /// </summary>
        public static readonly DependencyProperty RunImageRProperty = DependencyProperty.Register("RunImageR", typeof(BitmapSource), typeof(ccRubber), new UIPropertyMetadata(null));
        public static readonly DependencyProperty StopImageRProperty = DependencyProperty.Register("StopImageR", typeof(BitmapSource), typeof(ccRubber), new UIPropertyMetadata(null));

        /// <summary>
        /// ForewardValue and ReversalValue are registered under these exact names, which bindings
        /// and style setters must use; both can be true together.
        /// </summary>
        public static readonly DependencyProperty ForewardValueProperty = DependencyProperty.Register("ForewardValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));
        public static readonly DependencyProperty ReversalValueProperty = DependencyProperty.Register("ReversalValue", typeof(bool), typeof(ccRubber), new UIPropertyMetadata(false));


        /// <summary>
        /// The wrappers only call GetValue and SetValue; bindings and styles bypass them, so
        /// validation or side effects belong in property metadata callbacks rather than in these
        /// setters.
        /// </summary>
        public BitmapSource ScaleImage
        {
            get { return (BitmapSource)GetValue(ScaleImageProperty); }
            set { SetValue(ScaleImageProperty, value); }
        }
        public BitmapSource ConveyorImage
        {
            get { return (BitmapSource)GetValue(ConveyorImageProperty); }
            set { SetValue(ConveyorImageProperty, value); }
        }
        public BitmapSource RunImage
        {
            get { return (BitmapSource)GetValue(RunImageProperty); }
            set { SetValue(RunImageProperty, value); }
        }
        public BitmapSource StopImage
        {
            get { return (BitmapSource)GetValue(StopImageProperty); }
            set { SetValue(StopImageProperty, value); }
        }
        public BitmapSource Sensor_T_Image
        {
            get { return (BitmapSource)GetValue(Sensor_T_ImageProperty); }
            set { SetValue(Sensor_T_ImageProperty, value); }
        }
        public BitmapSource Sensor_F_Image
        {
            get { return (BitmapSource)GetValue(Sensor_F_ImageProperty); }
            set { SetValue(Sensor_F_ImageProperty, value); }
        }
        public bool ScaleRunValue
        {
            get { return (bool)GetValue(ScaleRunValueProperty); }
            set { SetValue(ScaleRunValueProperty, value); }
        }
        public bool ConveyorRunValue
        {
            get { return (bool)GetValue(ConveyorRunValueProperty); }
            set { SetValue(ConveyorRunValueProperty, value); }
        }
        public bool ScaleSensorValue
        {
            get { return (bool)GetValue(ScaleSensorValueProperty); }
            set { SetValue(ScaleSensorValueProperty, value); }
        }
        public bool ConveyorSensorValue
        {
            get { return (bool)GetValue(ConveyorSensorValueProperty); }
            set { SetValue(ConveyorSensorValueProperty, value); }
        }
        public bool DischargeValue
        {
            get { return (bool)GetValue(DischargeValueProperty); }
            set { SetValue(DischargeValueProperty, value); }
        }
        public bool ConveyorExist
        {
            get { return (bool)GetValue(ConveyorExistProperty); }
            set { SetValue(ConveyorExistProperty, value); }
        }

        /// <summary>
        /// Reading these wrappers returns the effective value, which may come from a binding,
        /// style, trigger or local set, in WPF's usual precedence order.
        /// </summary>
        public bool IsMovingRubber
        {
            get { return (bool)GetValue(IsMovingRubberProperty); }
            set { SetValue(IsMovingRubberProperty, value); }
        }
        public bool ForwardLimitValue
        {
            get { return (bool)GetValue(ForwardLimitValueProperty); }
            set { SetValue(ForwardLimitValueProperty, value); }
        }
        public bool RetreatLimitValue
        {
            get { return (bool)GetValue(RetreatLimitValueProperty); }
            set { SetValue(RetreatLimitValueProperty, value); }
        }
        public bool ForwardInPlaceValue
        {
            get { return (bool)GetValue(ForwardInPlaceValueProperty); }
            set { SetValue(ForwardInPlaceValueProperty, value); }
        }
        public bool RetreatInPlaceValue
        {
            get { return (bool)GetValue(RetreatInPlaceValueProperty); }
            set { SetValue(RetreatInPlaceValueProperty, value); }
        }
        public BitmapSource RunImageR
        {
            get { return (BitmapSource)GetValue(RunImageRProperty); }
            set { SetValue(RunImageRProperty, value); }
        }
        public BitmapSource StopImageR
        {
            get { return (BitmapSource)GetValue(StopImageRProperty); }
            set { SetValue(StopImageRProperty, value); }
        }
        public bool ForewardValue
        {
            get { return (bool)GetValue(ForewardValueProperty); }
            set { SetValue(ForewardValueProperty, value); }
        }
        public bool ReversalValue
        {
            get { return (bool)GetValue(ReversalValueProperty); }
            set { SetValue(ReversalValueProperty, value); }
        }
        static ccRubber()
        {
            // Makes WPF apply the default style keyed by this type; without one the control has no
            // template, so none of these properties are ever shown.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ccRubber), new FrameworkPropertyMetadata(typeof(ccRubber)));
        }
    }
}
