/*
 * Keeps a single FrameworkElement child at a fixed width-to-height proportion, as large as fits
 * inside this control's actual size. A size change of the control, a content replacement and a
 * change to either ratio property all lead to UpdateContentSize. It reads the current actual size
 * and ratio, gets the largest fitting size from GetContentSize, and writes it to the child's Width
 * and Height. Nothing is cached, so every update recomputes from current values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace CommonToolkit.WPF.Controls
{
    public class FixedAspectRatioContentControl : ContentControl
    {
        /// <summary>
        /// Defaults to 0, and the callback recomputes at once, so a ratio set from markup or a
        /// binding applies without waiting for a resize.
        /// </summary>
        public static readonly DependencyProperty AspectRatioXProperty = DependencyProperty.Register("AspectRatioX", typeof(double), typeof(FixedAspectRatioContentControl),
        new UIPropertyMetadata((double)0, (d, e) => ((FixedAspectRatioContentControl)d).AspectRatioChanged(d, EventArgs.Empty)));
        public static readonly DependencyProperty AspectRatioYProperty = DependencyProperty.Register("AspectRatioY", typeof(double), typeof(FixedAspectRatioContentControl),
        new UIPropertyMetadata((double)0, (d, e) => ((FixedAspectRatioContentControl)d).AspectRatioChanged(d, EventArgs.Empty)));

        public FixedAspectRatioContentControl()
        {
            // Replacing the content (OnContentChanged) or changing either ratio value (the property
            // change callbacks, which keep no reference to this control) resizes the content
            // without waiting for a container resize.
            SizeChanged += new SizeChangedEventHandler(FixedAspectRatioContentControl_SizeChanged);
        }

        void FixedAspectRatioContentControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateContentSize();
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            ContentChanged(this, EventArgs.Empty);
        }

        void ContentChanged(object sender, EventArgs args)
        {
            UpdateContentSize();
        }

        void AspectRatioChanged(object sender, EventArgs args)
        {
            UpdateContentSize();
        }

        void UpdateContentSize()
        {
            // Content that is not a FrameworkElement, such as a plain string, has no Width or
            // Height to set and is left as is.
            var content = this.Content as FrameworkElement;
            if (content != null)
            {
                var Container = new Size(this.ActualWidth, this.ActualHeight);
                var AspectRatio = new Size(this.AspectRatioX, this.AspectRatioY);
                // Actual sizes are 0 before the first layout pass, so no size is written until
                // SizeChanged reports a real size.
                if (Container.Height > 0 && Container.Width > 0)
                {
                    var contentsize = GetContentSize(Container, AspectRatio);
                    content.Width = contentsize.Width;
                    content.Height = contentsize.Height;
                }
            }
        }

        /// <summary>
        /// Whichever dimension fits fewer ratio units limits the result. For space 400x300 and
        /// ratio 16x9, h_ratio is 33.3 and w_ratio is 25, so the width limits it and the result is
        /// 400x225.
        /// </summary>
        static Size GetContentSize(Size space, Size aspectRatio)
        {
            Size contentSize;
            double ratio = aspectRatio.Width / aspectRatio.Height;
            var h_ratio = space.Height / aspectRatio.Height;
            var w_ratio = space.Width / aspectRatio.Width;
            // When both ratios are equal, either branch gives an exact fit, so the else branch is
            // used.
            if (h_ratio > w_ratio)
            {
                contentSize = new Size(
                                space.Width,
                                space.Width / ratio
                              );
            }
            else
            {
                contentSize = new Size(
                                space.Height * ratio,
                                space.Height
                              );
            }

            return contentSize;
        }

        /// <summary>
        /// Only the quotient of the two values matters, so 16 and 9 behave like 32 and 18.
        /// </summary>
        public double AspectRatioX
        {
            get { return (double)GetValue(FixedAspectRatioContentControl.AspectRatioXProperty); }
            set { SetValue(FixedAspectRatioContentControl.AspectRatioXProperty, value); }
        }

        public double AspectRatioY
        {
            get { return (double)GetValue(FixedAspectRatioContentControl.AspectRatioYProperty); }
            set { SetValue(FixedAspectRatioContentControl.AspectRatioYProperty, value); }
        }
    }

}
