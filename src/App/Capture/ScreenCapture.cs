/*
 * Renders a page in an off-screen WebBrowser and draws it into a Bitmap, which it hands to
 * CaptureCompleted together with the page URL. Create stores the optional output size and starts
 * navigation. DocumentCompleted starts a two-second timer and Navigating stops it, so nothing is
 * drawn while a new navigation is under way. On the tick, the control is enlarged to the page's
 * scroll size, but never below the primary screen size. The page is then painted through
 * IViewObject.Draw. The browser, the timer, the screen rectangle and imgsz are shared by these
 * handlers, and they all run on the UI thread.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using DomInterop;

namespace App.Capture
{
    /// <summary>
    /// Html转图片服务
    /// </summary>
    public class ScreenCapture
    {
        /// <summary>
        /// Sized to the primary screen at first, then resized to each captured page in tm_Tick, and
        /// never shrunk back.
        /// </summary>
        private WebBrowser wb;
        /// <summary>
        /// One-shot delay timer: tm_Tick stops it before doing any work, so each DocumentCompleted
        /// gives at most one capture.
        /// </summary>
        private Timer tm ;
        /// <summary>
        /// Primary screen bounds, used as the minimum page size for every capture.
        /// </summary>
        private Rectangle rect;

        /// <summary>
        /// Create完成事件委托
        /// </summary>
        /// <param name="url">页面地址</param>
        public delegate void CaptureCompletedHandler(object sender,Uri url, Bitmap image);
        /// <summary>
        /// Create完成事件
        /// </summary>
        public event CaptureCompletedHandler CaptureCompleted;

        /// <summary>
        /// Null means the image takes the full page size; otherwise the bitmap is exactly this
        /// size. Each Create overload resets it.
        /// </summary>
        private Size? imgsz=null;

        public ScreenCapture()
        {
            wb = new WebBrowser();            
            tm = new Timer();
            // 2000 ms gives scripts and late content time to settle after DocumentCompleted before
            // drawing.
            tm.Interval = 2000;

            rect = Screen.PrimaryScreen.Bounds;
            wb.Width = rect.Width;
            wb.Height = rect.Height;
            wb.ScriptErrorsSuppressed = true;
            wb.ScrollBarsEnabled = false;

            wb.Navigating += new WebBrowserNavigatingEventHandler(wb_Navigating);
            wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wb_DocumentCompleted);//注册DocumentCompleted Event
            tm.Tick += new EventHandler(tm_Tick);
        }

        /// <summary>
        /// 执行Html转图片
        /// </summary>
        /// <param name="url">Html文件路径及名称</param>
        public void Create(string url)
        {

            imgsz = null;
            wb.Navigate(url);
        }

        /// <summary>
        /// 执行Html转图片
        /// </summary>
        /// <param name="url">Html文件路径及名称</param>
        public void Create(string url,Size imgsz)
        {
            this.imgsz = imgsz;
            wb.Navigate(url);
        }

        void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            tm.Start();//</html>标签不能寻位则使用定时器
        }

        void wb_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // A new navigation, such as a redirect, cancels any pending capture; only its own
            // DocumentCompleted starts the timer again.
            tm.Stop();
        }

        void tm_Tick(object sender, EventArgs e)
        {
            tm.Stop();

            Rectangle rt = wb.Document.Body.ScrollRectangle;

            // Each dimension is the larger of page and screen, e.g. page 800x3000 on a 1920x1080
            // screen gives 1920x3000.
            Rectangle pagerect=new Rectangle {
                Location = new Point(0, 0),
                Size = new Size(rt.Width > rect.Width ? rt.Width : rect.Width, rt.Height > rect.Height ? rt.Height : rect.Height)
            };

            // The control is grown to the whole page so that content below the screen is laid out
            // before it is drawn.
            wb.Width = pagerect.Width;
            wb.Height = pagerect.Height;

            Rectangle imgrect;
            if (imgsz == null)
            {
                imgrect = pagerect;
            }
            else
            {
                imgrect = new Rectangle
                    {
                        Location = new Point(0, 0),
                        Size = imgsz.Value,
                    };
            }
            
            // The caller owns this bitmap once it is passed to CaptureCompleted.
            Bitmap bmp = new Bitmap(imgrect.Width, imgrect.Height);
            IViewObject doc = wb.Document.DomDocument as IViewObject;
          
            using (Graphics graphics = Graphics.FromImage(bmp))
            {
                // The HDC has to be released before the Graphics is used again or disposed, hence
                // the pairing around Draw.
                IntPtr hdc = graphics.GetHdc();
                doc.Draw(DVASPECT.DVASPECT_CONTENT, -1, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, hdc, ref imgrect, ref pagerect, IntPtr.Zero, 0);
                graphics.ReleaseHdc(hdc);
            }
            
            // The event is invoked directly, so a handler must be attached before Create is
            // called.
            CaptureCompleted.Invoke(this, wb.Url, bmp);
        }
    }
}
