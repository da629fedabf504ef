/*
 * Hosts content in a Viewbox and zooms it by setting the presenter's layout size to the control
 * size divided by a zoom factor, so the Viewbox scales it back up to fill the control. Setting
 * TargetZoom animates CurrentZoom from its current value to the target. Each CurrentZoom step and
 * each size change recomputes the presenter size. The Viewbox is built on Initialized, while
 * HostedContent reads and writes a presenter created with the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace CommonToolkit.WPF.Controls
{
    public class ZoomResizeControl : UserControl
    {
        private ContentPresenter contentPresenter = new ContentPresenter();

        public ZoomResizeControl()
        {
            // TargetZoom and CurrentZoom changes arrive through their property change callbacks,
            // which keep no reference to this control.
            this.SizeChanged += ZoomResizeControl_SizeChanged;
            this.Initialized += ZoomResizeControl_Initialized;
        }

        private void ZoomResizeControl_Initialized(object sender, EventArgs e)
        {
            Viewbox viewbox = new Viewbox();

            // Any Content set on the control before initialization is replaced here, so hosted
            // content must go through HostedContent.
            base.Content = viewbox;
            TextOptions.SetTextFormattingMode(viewbox, TextFormattingMode.Ideal);
            viewbox.Child = contentPresenter;
        }

        private void ZoomResizeControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateContentSize();
        }

        private void CurrentZoomChanged(object sender, EventArgs e)
        {
            UpdateContentSize();
        }

        private void TargetZoomChanged(object sender, EventArgs e)
        {
            // Starting from the live CurrentZoom lets a new target set mid-animation continue from
            // the in-progress value without a jump.
            PerformZoomAnimation(CurrentZoom, TargetZoom, AnimationDuration);
        }

        private void UpdateContentSize()
        {
            // For a 400x300 control at zoom 2, the presenter gets 200x150, and the Viewbox doubles
            // it to fill 400x300, so the content looks twice as large.
            double width = ActualWidth / CurrentZoom;
            double height = ActualHeight / CurrentZoom;

            contentPresenter.Width = width;
            contentPresenter.Height = height;
        }

        private void PerformZoomAnimation(double from, double to, double time)
        {
            DoubleAnimation zoomAnimation = new DoubleAnimation();

            zoomAnimation.From = from;
            zoomAnimation.To = to;
            // The last 80% of the duration slows down, so the zoom eases into the target.
            zoomAnimation.DecelerationRatio = 0.8;
            zoomAnimation.Duration = new Duration(TimeSpan.FromSeconds(time));

            // The default handoff replaces any running zoom animation, and with the default
            // hold-end fill the final value stays in effect.
            BeginAnimation(CurrentZoomProperty, zoomAnimation);
        }

        public double CurrentZoom
        {
            get { return (double)GetValue(CurrentZoomProperty); }
            set { SetValue(CurrentZoomProperty, value); }
        }

        public double TargetZoom
        {
            get { return (double)GetValue(TargetZoomProperty); }
            set { SetValue(TargetZoomProperty, value); }
        }

        public double AnimationDuration
        {
            get { return (double)GetValue(AnimationDurationProperty); }
            set { SetValue(AnimationDurationProperty, value); }
        }

        public object HostedContent
        {
            get { return contentPresenter.Content; }
            set { contentPresenter.Content = value; }
        }

        #region DependencyProperties

        /// <summary>
        /// A default of 1.0 makes the presenter exactly as large as the control.
        /// </summary>
        public static readonly DependencyProperty CurrentZoomProperty = DependencyProperty.Register("CurrentZoom", typeof(double), typeof(ZoomResizeControl), new UIPropertyMetadata(1.0, (d, e) => ((ZoomResizeControl)d).CurrentZoomChanged(d, EventArgs.Empty)));
        public static readonly DependencyProperty TargetZoomProperty = DependencyProperty.Register("TargetZoom", typeof(double), typeof(ZoomResizeControl), new UIPropertyMetadata(1.0, (d, e) => ((ZoomResizeControl)d).TargetZoomChanged(d, EventArgs.Empty)));
        /// <summary>
        /// The duration is in seconds, as PerformZoomAnimation passes it to TimeSpan.FromSeconds.
        /// </summary>
        public static readonly DependencyProperty AnimationDurationProperty = DependencyProperty.Register("AnimationDuration", typeof(double), typeof(ZoomResizeControl), new UIPropertyMetadata(0.2));

        #endregion
    }
}
