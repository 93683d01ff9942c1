/*
 * Converts between System.Drawing images and Base64 text, using PNG as the encoding in both
 * directions.
 */
using System;
using System.IO;

namespace MiriRen
{
    public static class ImageUtility
    {
        public static string ImageToBase64(System.Drawing.Image image)
        {
            var ms = new System.IO.MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            byte[] arr1 = new byte[ms.Length];
            // The stream is rewound after Save so that Read copies the whole PNG from the start.
            ms.Seek(0, SeekOrigin.Begin);
            ms.Read(arr1, 0, (int)ms.Length);
            ms.Close();
            return Convert.ToBase64String(arr1);
        }

        /// <summary>
        /// base64转图片
        /// </summary>
        /// <param name="base64"></param>
        /// <returns></returns>
        public static System.Drawing.Image Base64ToImage(string base64)
        {
            var arr = Convert.FromBase64String(base64);
            // The stream is handed to the Bitmap and is not closed here.
            var ms = new MemoryStream(arr);

            return new System.Drawing.Bitmap(ms);
        }
    }

}
