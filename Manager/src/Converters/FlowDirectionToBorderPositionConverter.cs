/*
 * Multi-value converter that mirrors a border position horizontally for right-to-left layouts. It
 * expects a right-to-left flag first and a BorderPosition second; left and right sides swap when
 * the flag is true, and the position passes through unchanged otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Manager.Converters
{
    public class FlowDirectionToBorderPositionConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fallback when fewer than two values arrive or their types don't match, such as when
            // a source value is still DependencyProperty.UnsetValue.
            var position = Controls.BorderPosition.Top;
            if (values != null && values.Length > 1)
            {
                if (values[0] is bool && values[1] is Controls.BorderPosition)
                {
                    // values[0] is read as the right-to-left flag and values[1] as the requested
                    // position.
                    var isRighttoLeft = (bool)values[0];
                    var currentPosition = (Controls.BorderPosition)values[1];
                    if (isRighttoLeft)
                    {
                        // Only horizontal sides change: TopLeft becomes TopRight, Right becomes
                        // Left, and so on.
                        switch (currentPosition)
                        {
                            case Controls.BorderPosition.TopLeft:
                                position = Controls.BorderPosition.TopRight;
                                break;
                            case Controls.BorderPosition.TopRight:
                                position = Controls.BorderPosition.TopLeft;
                                break;
                            case Controls.BorderPosition.BottomLeft:
                                position = Controls.BorderPosition.BottomRight;
                                break;
                            case Controls.BorderPosition.BottomRight:
                                position = Controls.BorderPosition.BottomLeft;
                                break;
                            case Controls.BorderPosition.Left:
                                position = Controls.BorderPosition.Right;
                                break;
                            case Controls.BorderPosition.Right:
                                position = Controls.BorderPosition.Left;
                                break;
                            // Values with no horizontal side, such as Top, keep their position.
                            default:
                                position = currentPosition;
                                break;
                        }
                    }
                    else
                    {
                        position = currentPosition;
                    }
                }
            }

            return position;
        }

        /// <summary>
        /// The binding must be one-way; converting back throws NotImplementedException.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
