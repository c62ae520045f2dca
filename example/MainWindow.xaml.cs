/*
 * Example window with click handlers for a single-image control and a pump control.
 */
using System.Windows;

namespace Example
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        // 클릭하면 다른 그림으로 바뀐다.
        private void SingleImage_CcClick(bool Value)
        {
            // Stores the negation of the received value, so true sets ImageValue to false.
            singleImage.ImageValue = !Value;
        }

        private void Pump_ccClick(int ClientHandle, int BlowerNo)
        {
            Title = "ClientHandle " + ClientHandle + ", BlowerNo " + BlowerNo;
        }
    }
}
