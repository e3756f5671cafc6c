/*
 * Draws a semi-transparent red text watermark onto an image file and writes the result back to the
 * same path. The source bitmap locks its file, so saving works on a copy and deletes the original
 * first.
 */
using System;
using System.Drawing;

namespace App.Imaging
{
    public static class ImageTools
    {
        public static void WatermarkFile(string imgfile, string markstr)
        {
            Bitmap marked=DrawWatermark(imgfile, markstr);
            if (marked != null)
                SaveBitmap(marked, imgfile);
        }

        /// <summary>
        /// Disposes img, so the caller must not use it afterwards.
        /// </summary>
        public static void SaveBitmap(Image img,string imgfile)
        {
            //bitmap生成不能写入原文件，原文件把此文件锁住了
            using (Bitmap markbmp = new Bitmap(img))
            {
                img.Dispose();
                System.IO.File.Delete(imgfile);
                markbmp.Save(imgfile);
            }
        }

        public static Bitmap DrawWatermark(string sourcefile, string markstr)
        {
            // Loading from a path keeps the file locked until this bitmap is disposed.
            Bitmap bmp = new Bitmap(sourcefile);
            Graphics graphics;
            try
            {
                graphics = Graphics.FromImage(bmp);
            }
            catch (Exception)
            {
                // Graphics.FromImage throws for indexed pixel formats. Redrawing into a new Bitmap
                // of the same size, which uses the default 32-bit ARGB format, gives a surface
                // that can be drawn on.
                Bitmap copy = new Bitmap(bmp.Width, bmp.Height);//解决生成大图问题
                graphics = Graphics.FromImage(copy);
                graphics.DrawImage(bmp, new Rectangle(0,0,copy.Width, copy.Height),0,0,bmp.Width,bmp.Height,GraphicsUnit.Pixel);
                bmp.Dispose();
                bmp = copy;
            }
            // The font size is the image width divided by the character count, with integer
            // division. For example, 1920 / 32 gives 60; a width smaller than the length gives 0,
            // and an empty string divides by zero.
            int textsize = bmp.Width / markstr.Length;

            using (Font font = new Font(SystemFonts.DefaultFont.FontFamily, textsize, FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(120, Color.Red)))
                graphics.DrawString(markstr, font, brush, 0, 0);
            graphics.Flush();
            graphics.Dispose();
            return bmp;
        }
    }
}
