using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Manager.Controls
{
    /// <summary>
    /// Image that shows an icon source; for a multi-frame icon it picks the frame closest to the
    /// control's size.
    /// </summary>
    public class ImageIcon : Image
    {
        public static readonly DependencyProperty IconSourceProperty =
            DependencyProperty.Register("IconSource", typeof(ImageSource), typeof(ImageIcon),
                new FrameworkPropertyMetadata(null, (d, e) => ((ImageIcon)d).UpdateIcon()));

        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        public ImageIcon()
        {
            SizeChanged += (s, e) => UpdateIcon();
        }

        private void UpdateIcon()
        {
            var frame = IconSource as BitmapFrame;
            if (frame != null && frame.Decoder != null && frame.Decoder.Frames.Count > 1)
            {
                double size = double.IsNaN(Width) ? ActualWidth : Width;
                Source = frame.Decoder.Frames.OrderBy(f => System.Math.Abs(f.PixelWidth - size)).First();
            }
            else
            {
                Source = IconSource;
            }
        }
    }
}
