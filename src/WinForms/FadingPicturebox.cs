/*
 * Cross-fades from the shown image to a newly assigned one on a worker thread. Setting Image
 * starts a fade unless the old or the new image is null; in that case the image is swapped at
 * once. Each fade first stops and waits for any running one. The worker then raises opacity by a
 * fixed step per frame and marshals each merge onto the UI thread. The run flag is shared by both
 * threads and is how a fade is stopped early.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Sellario.Drawing;

namespace Sellario.WinForms
{
    //This version uses the ImageUtil class.

    public class FadingPicturebox : PictureBox
    {
        private float opacity;
        private bool run;
        private Thread workerThread;
        private Image originalImage;
        private Image newImage;

        private int animationFrames; 
        private int delayPerFrame;
        private int opacityStep;

        public FadingPicturebox()
        {
            //Set styles to try to reduce flicker:
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Example: 10 frames give a step of 10, so opacity goes 10, 20, ... 100, and then one
            // clamped pass at 100 ends the loop.
            animationFrames = 10;
            delayPerFrame = 5;
            opacityStep = 100 / animationFrames;
        }

        public int DelayPerFrame
        {
            get { return delayPerFrame; }
            set { delayPerFrame = value; }
        }

        public int AnimationFrames
        {
            get { return animationFrames; }
            set 
            { 
                animationFrames = value;
                // Setting zero frames makes this division throw DivideByZeroException.
                opacityStep = 100 / animationFrames;
            }
        }

        public new Image Image
        {
            get
            { return base.Image; }
            set
            {
                //if this is the first image, set it directly
                if (base.Image == null || value == null)
                {
                    // Waits even here, so a running fade cannot overwrite the image that is about
                    // to be set.
                    WaitForPreviousAnimation();
                    base.Image = value;
                    Refresh();
                }
                else
                {
                    StartAnimation(value);
                }
            }
        }

        private void StartAnimation(Image newImage)
        {
            WaitForPreviousAnimation();
            InitializeAnimationValues(newImage);

            //start the new fade animation
            workerThread = new Thread(new ThreadStart(Run));
            workerThread.Start();
        }

        private void InitializeAnimationValues(Image newImage)
        {
            opacity = 0;
            run = true;

            originalImage = base.Image;
            this.newImage = newImage;
        }

        private void WaitForPreviousAnimation()
        {
            if (workerThread != null)
            {
                if (workerThread.IsAlive)
                {
                    //end the old thread (the old fade animation)
                    System.Console.WriteLine("Entering join... FadingPicturebox");

                    run = false;
                    // Spins on DoEvents instead of Join because the worker blocks in Invoke until
                    // the UI thread runs its merge; a plain Join would wait forever.
                    while (workerThread.IsAlive)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                    System.Console.WriteLine("Exiting join... FadingPicturebox");
                }
            }
        }

        private void Run()
        {
            while (run)
            {
                opacity += opacityStep;
                if (opacity > 100)
                {
                    opacity = 100;
                    run = false;
                }

                RefreshImage();
                // The delay is in milliseconds and follows each merge.
                Thread.Sleep(delayPerFrame);
            }

            //we need to do this so subsequent calls to MergeImages() don't take a disposed Image as arg
            originalImage = this.Image;
        }

        private void RefreshImage()
        {
            // Stops the loop without touching a control that is going away.
            if (this.IsDisposed || this.Disposing)
            {
                run = false;
                return;
            }
            // Merging runs on the UI thread because it sets base.Image and repaints.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(MergeImages));
                }
                catch (InvalidOperationException)
                {
                    // The control was disposed or lost its handle while the fade was running.
                    run = false;
                }
            }
            else
            {
                MergeImages();
            }
        }

        private void MergeImages()
        {
            base.Image = ImageUtil.Merge(originalImage, newImage, opacity);
            Refresh();
        }
    }
}
