/*
 * Collects bitmaps into an in-memory ImageSharp image and writes it out as an animated GIF. Calls
 * go Start, then optionally SetDelay and SetRepeat, then AddFrame for each frame, then Finish.
 * AddFrame refuses frames before Start, and Finish saves to the path given to Start and then
 * releases the image. The first frame becomes the root image and fixes the canvas size; later
 * frames are appended to its frame collection.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Gif;
using SixLabors.ImageSharp.PixelFormats;

namespace MelviniaGifRecoder.Encoding
{
    /// <summary>
    /// 动画Gif编码器：Start开始，SetDelay/SetRepeat设置，AddFrame逐帧添加，Finish写出文件。
    /// 编码交给SixLabors.ImageSharp。
    /// </summary>
    public class AnimatedGifEncoder
    {
        private string _file;
        private int _delay;          // 帧延迟，单位1/100秒
        private int _repeat = -1;    // -1:不循环，0：总是循环，n：循环n次
        private Image<Bgra32> _gif;

        /// <summary>
        /// 开始一个新的Gif文件，之前未完成的帧都丢弃。
        /// </summary>
        public bool Start(string file)
        {
            // Drops any unfinished image, so frames from an earlier run can't end up in the new
            // file.
            _gif?.Dispose();
            _gif = null;
            _file = file;
            return true;
        }

        /// <summary>
        /// 之后添加的帧的延迟（毫秒）。
        /// </summary>
        public void SetDelay(int ms)
        {
            // Milliseconds become hundredths of a second, rounded: 100 ms gives 10, while 45 ms
            // gives 4 because 4.5 rounds to even. The value applies to frames added after this
            // call.
            _delay = (int)Math.Round(ms / 10.0f);
        }

        /// <summary>
        /// -1:不循环，0：总是循环，n：播放n次。
        /// </summary>
        public void SetRepeat(int iter)
        {
            _repeat = iter;
        }

        /// <summary>
        /// 添加一帧：图片画在画布的(x,y)处；画布大小取第一帧的大小。图片立即复制，调用者可以重用它。
        /// </summary>
        public bool AddFrame(Bitmap im, int x, int y)
        {
            if (im == null || _file == null) return false;
            // The canvas size comes from the first frame. Later frames are drawn onto a canvas of
            // that size at (x, y), so anything outside it is cut off.
            int width = _gif == null ? im.Width : _gif.Width;
            int height = _gif == null ? im.Height : _gif.Height;
            using (Bitmap canvas = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(canvas))
                {
                    g.DrawImage(im, x, y, im.Width, im.Height);
                }
                BitmapData data = canvas.LockBits(new System.Drawing.Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                // Rows are copied one at a time using Stride and packed into width × 4 bytes each,
                // which is the layout LoadPixelData expects.
                byte[] pixels = new byte[width * height * 4];
                for (int row = 0; row < height; row++)
                {
                    Marshal.Copy(data.Scan0 + row * data.Stride, pixels, row * width * 4, width * 4);
                }
                canvas.UnlockBits(data);

                // Format32bppArgb stores each pixel in memory as B, G, R, A, the same layout as
                // Bgra32, so the bytes load without conversion.
                Image<Bgra32> frame = SixLabors.ImageSharp.Image.LoadPixelData<Bgra32>(pixels, width, height);
                if (_gif == null)
                {
                    _gif = frame;
                }
                else
                {
                    // AddFrame copies the root frame's pixels into _gif, so the temporary image
                    // can be disposed straight away.
                    _gif.Frames.AddFrame(frame.Frames.RootFrame);
                    frame.Dispose();
                }
            }
            // The delay from the latest SetDelay is written onto the frame just added.
            _gif.Frames[_gif.Frames.Count - 1].Metadata.GetGifMetadata().FrameDelay = _delay;
            return true;
        }

        /// <summary>
        /// 写出Gif文件。
        /// </summary>
        public bool Finish()
        {
            if (_gif == null) return false;
            // Gif的循环次数：0为总是循环，1为只播放一次（不写循环扩展）。
            _gif.Metadata.GetGifMetadata().RepeatCount = (ushort)(_repeat < 0 ? 1 : _repeat);
            // Local colour tables give each frame its own palette.
            _gif.SaveAsGif(_file, new GifEncoder { ColorTableMode = GifColorTableMode.Local });
            _gif.Dispose();
            _gif = null;
            return true;
        }
    }
}
