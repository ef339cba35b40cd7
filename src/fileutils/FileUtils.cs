/*
 * Loads images from disk into WinForms picture boxes, returning null instead of throwing when the
 * path is empty, missing or unreadable. setPicByFile calls FromFile. On an out-of-memory failure,
 * FromFile starts a background garbage collection through outofMem and passes the path to
 * delNonImageFile. That method checks the file's first two bytes with IsPicture and deletes the
 * file when they are not in its accepted set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using logutils;
using System.Windows.Forms;

namespace fileutils
{
    public class FileUtils
    {
        /// <summary>
        /// The box's current image stays unchanged when the control is null, has no handle, or the
        /// file cannot be loaded.
        /// </summary>
        public static void setPicByFile(PictureBox pic, string strFile)
        {
            if (pic == null || pic.Handle == System.IntPtr.Zero)
            {
                return;
            }

            Image img = FromFile(strFile);
            if (img == null)
            {
                return;
            }

            pic.Image = img;
        }
        
        public static Image FromFile(string strFile)
        {
            try
            {
                if (strFile == null || strFile.Length == 0)
                {
                    return null;
                }
                if (!File.Exists(strFile))
                {
                    return null;
                }

                Image img = Image.FromFile(strFile);
                return img;
            }
            catch(System.OutOfMemoryException ex)
            {
                // Image.FromFile reports unrecognized image data as OutOfMemoryException, so this
                // path both frees memory and removes the file if its header is not an image.
                outofMem();
                AppLog.log("FromFile(" + strFile + ")", ex);                
                delNonImageFile(strFile);
            }
            catch (Exception ex)
            {
                AppLog.log("FromFile(" + strFile + ")", ex);
            }

            return null;
        }
        #region Non-image file handling
        private static void outofMem()
        {
            // mbCol is 1 while a collection thread runs, so repeated failures do not start another
            // one.
            if (mbCol == 1)
            {
                return;
            }

            ThreadStart run = new System.Threading.ThreadStart(() =>
            {
                mbCol = 1;
                System.GC.Collect();
                mbCol = 0;
            });
            Thread t = new Thread(run);
            t.Start();
            return;                        
        }
        private static int mbCol = 0;
        public static bool IsPicture(string filePath)
        {
            try
            {
                string fileclass;
                byte buffer;
                using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    using (System.IO.BinaryReader r = new BinaryReader(fs))
                    {
                        // Each byte is appended as decimal text, so bytes 0 and 0 give "00". A
                        // file shorter than two bytes lands in the catch and yields false.
                        buffer = r.ReadByte();
                        fileclass = buffer.ToString();
                        buffer = r.ReadByte();
                        fileclass += buffer.ToString();
                        r.Close();
                    }
                    fs.Close();
                }

                if (fileclass == "255216" || fileclass == "7173" || fileclass == "13780" || fileclass == "6677" || fileclass == "7373" || fileclass == "7777" || fileclass == "00")
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("IsPicture(" + filePath + ")", ex);
            }
            AppLog.log("IsPicture(" + filePath + ")=>IS NOT PICTURE!");
            return false;
        }
        public static void delNonImageFile(string strFile)
        {
            try
            {
                if (!IsPicture(strFile))
                {
                    // IsPicture also returns false for an unreadable file, so such a file is
                    // passed to File.Delete as well. Any exception from the delete is ignored.
                    File.Delete(strFile);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
