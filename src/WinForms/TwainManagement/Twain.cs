/*
 * Drives a scanner through TwainAPI and hands the scanned pages to ImagesAquired subscribers.
 * Acquire installs the object as an application message filter and starts the scan. From then on
 * every message passes through PreFilterMessage, which asks TwainAPI whether the message belongs
 * to the scan. On a transfer-ready message the pages are pulled as bitmap handles, written as
 * files in a Temp folder under the startup path, and raised as TwainImage objects. After a close
 * request, a close confirmation or a transfer, the filter is removed and the source is closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace Sellario.WinForms.TwainManagement
{
    public class Twain : IMessageFilter, IDisposable
    {
        #region Fields
        /// <summary>
        /// True while the message filter is installed; it keeps Acquire from adding the filter
        /// twice and EndingScan from removing it when it is absent.
        /// </summary>
        private bool msgfilter = false;
        private TwainAPI twain;
        #endregion
        #region Events

        #region ImagesAquired
        public event EventHandler<ImagesAquiredEventArgs> ImagesAquired;
        #endregion
        #endregion
        #region Constructors
        public Twain(IntPtr windowHandle)
        {
            twain = new TwainAPI();
            twain.Init(windowHandle);
        }
        #endregion
        #region Auxiliar Properties
        private static string TempDirectory
        {
            get
            {
                // The folder is created on first use if absent; every read checks the disk.
                string path = Application.StartupPath + "\\Temp";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }

        }
        #endregion
        #region Public methods
        public void Acquire()
        {
            // Shows the device's own dialog, modally.
            Acquire(true, true);
        }

        public void AcquireSilent()
        {
            // Shows no dialog and runs non-modally.
            Acquire(false, false);
        }

        public void Acquire(bool showDialog, bool modal)
        {
            if (!msgfilter)
            {
                msgfilter = true;
                Application.AddMessageFilter(this);
            }
            twain.Acquire(showDialog, modal);
        }

        public TwainResult SelectDevice()
        {
            return twain.Select();
        }
        #endregion
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            TwainCommand cmd = twain.PassMessage(ref m);
            // Messages TwainAPI doesn't claim return false and continue to normal dispatch; every
            // other command returns true, which consumes the message.
            if (cmd == TwainCommand.Not || cmd == TwainCommand.Null)
            {
                return false;
            }

            List<TwainImage> images;
            switch (cmd)
            {
                case TwainCommand.CloseRequest:
                    // The filter is removed from inside its own callback before the source closes.
                    EndingScan();
                    twain.CloseSrc();
                    break;
                case TwainCommand.CloseOk:
                    EndingScan();
                    twain.CloseSrc();
                    break;
                case TwainCommand.TransferReady:

                    // With no subscriber nothing is transferred, yet the scan still ends and the
                    // source closes.
                    if (ImagesAquired != null)
                    {
                        images = GetAquiredImages();
                        ImagesAquired(this, new ImagesAquiredEventArgs(images));
                    }
                    EndingScan();
                    twain.CloseSrc();
                    break;
                // Consumed with no action; the filter stays installed.
                case TwainCommand.DeviceEvent:
                    break;
            }
            return true;
        }
        #region Auxiliar Methods
        /// <summary>
        /// Every file in the Temp folder is deleted first, with failures ignored, so files from an
        /// earlier scan, including those handed out with earlier TwainImage objects, are gone once
        /// a new transfer starts.
        /// </summary>
        private List<TwainImage> GetAquiredImages()
        {
            //delete all temporal files 
            foreach (string file in Directory.GetFiles(TempDirectory))
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }
            ArrayList xferImages = twain.TransferPictures();

            List<TwainImage> images = new List<TwainImage>(xferImages.Count);
            string path;
            Image img;
            // Each handle becomes a bitmap saved at a new path, and the TwainImage keeps that
            // path.
            foreach (IntPtr bitmapHandle in xferImages)
            {
                path = GetTempFileName();
                img = TwainImageConverter.ConvertToBitmap(bitmapHandle, path);
                images.Add(new TwainImage(img, path));
            }

            return images;
        }

        private string GetTempFileName()
        {
            // Names are "scanned" followed by the current tick count and ".tif", inside
            // TempDirectory.
            return string.Format("{0}\\scanned{1}.tif", TempDirectory, DateTime.Now.Ticks);
        }

        private void EndingScan()
        {
            if (msgfilter)
            {
                Application.RemoveMessageFilter(this);
                msgfilter = false;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Finishes the TwainAPI session set up in the constructor.
        /// </summary>
        public void Dispose()
        {
            twain.Finish();
        }

        #endregion
    }
}
