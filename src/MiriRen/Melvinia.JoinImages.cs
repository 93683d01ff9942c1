/*
 * Stitches images together. An instance loads every file with the chosen extension from one folder
 * into bitmaps when it is built. Merge(exportFolder, fileName) stacks those bitmaps vertically,
 * saves the result as a JPEG and disposes it. The vertical merge disposes the source bitmaps and
 * can delete the source files, so an instance serves one vertical merge. The static Merge takes a
 * list of files, scales each one to a fixed width using the first image's aspect ratio, and stacks
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MiriRen
{
    class JoinImages
    {
        public enum JoinDirection { Vertical, Horizontal }//图片拼接方式:垂直、水平方式
        public enum DelType { None, delFiles }//是否删除图片文件
        public enum ImageType { png, jpg, bmp, tif }//图片格式:png，jpg，bmp，tif
        /// <summary>
        /// The constructor replaces this list, and sets it to null when the folder has no matching
        /// files; Merge then returns null.
        /// </summary>
        private List<System.Drawing.Bitmap> _imageList = new List<System.Drawing.Bitmap>();//存取图片列表
        private DelType _delType;//是否删除
        private string _folderPath;//图片文件夹路径
        private ImageType _imageType;//图片格式

        /// <summary>
        /// 构造一个拼图类
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="imageType"></param>
        public JoinImages(string folderPath, ImageType imageType, DelType delType)
        {
            _folderPath = folderPath;
            _imageType = imageType;
            _delType = delType;
            // The bitmaps are opened from the files and keep those files locked until they are
            // disposed.
            _imageList = GetImageList(folderPath, imageType);
        }

        /// <summary>
        /// 获取图片文件夹下的图片对象列表
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private List<System.Drawing.Bitmap> GetImageList(string path, ImageType imageType)
        {
            // The pattern comes from the enum name, so ImageType.jpg searches "*.jpg". Files are
            // stacked in the order GetFiles returns them, which is not sorted here.
            string[] fileNames = Directory.GetFiles(path, "*." + imageType.ToString());
            if (fileNames.Length == 0)
            {
                return null;
            }

            List<System.Drawing.Bitmap> list = new List<System.Drawing.Bitmap>();
            foreach (var item in fileNames)
            {
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(item);
                list.Add(bitmap);
            }

            return list;
        }

        /// <summary>
        /// 合并图片
        /// </summary>
        public System.Drawing.Image Merge()
        {
            return Merge(JoinDirection.Vertical);
        }

        /// <summary>
        /// 合并图片，并保存在文件夹
        /// </summary>
        /// <param name="exportFolder"></param>
        public void Merge(string exportFolder,string fileName)
        {
            // Only the last extension is removed, so "a.b.pptx" becomes "a.b" and the output is
            // "<exportFolder>\a.b-长图.jpg".
            int pointIndex = fileName.LastIndexOf('.');
            if (pointIndex!=-1)
            {
                fileName = fileName.Substring(0,pointIndex);
            }
            string outImageFile = exportFolder + "\\" + fileName +"-长图.jpg";//输出合并之后的图片文件路径

            //输出图片
            System.Drawing.Image image = Merge(JoinDirection.Vertical);
            if (image == null)
            {
                return;
            }
            image.Save(outImageFile, System.Drawing.Imaging.ImageFormat.Jpeg);
            image.Dispose();//释放内存
        }

        /// <summary>
        /// 将图片列表里的图片连接
        /// </summary>
        /// <param name="jm"></param>
        /// <returns></returns>
        private System.Drawing.Image Merge(JoinDirection jm)
        {
            if (this._imageList == null || this._imageList.Count <= 0)
            {
                
                return null;
            }

            if (jm == JoinDirection.Horizontal)//水平
            {
                // The width is the sum of the widths and the height is the tallest image. For
                // example, 100x50 and 200x80 give 300x80, with each image drawn from the top edge.
                // This branch neither disposes the sources nor deletes files.
                int width = 0;
                foreach (var item in _imageList)
                {
                    width += item.Width;
                }
                int height = (from x in _imageList select x.Height).Max();

                System.Drawing.Bitmap resultImage = new System.Drawing.Bitmap(width, height);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(resultImage);
                g.DrawImage(resultImage, width, height);

                int xWidth = 0;
                foreach (var img in _imageList)
                {
                    g.DrawImage(img, xWidth, 0, img.Width, img.Height);
                    xWidth += img.Width;
                }
                
                return resultImage;
            }
            else if (jm == JoinDirection.Vertical)//垂直
            {
                // The height is the sum of the heights and the width is the widest image. For
                // example, 100x50 and 80x30 give 100x80, with narrower images drawn from the left
                // edge.
                int height = 0;
                foreach (var item in _imageList)
                {
                    height += item.Height;
                }
                int width = (from x in _imageList select x.Width).Max();

                System.Drawing.Bitmap resultImage = new System.Drawing.Bitmap(width, height);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(resultImage);
                g.DrawImage(resultImage, width, height);

                int yheigh = 0;
                foreach (var img in _imageList)
                {
                    g.DrawImage(img, 0, yheigh, img.Width, img.Height);
                    yheigh += img.Height;
                }

                //释放图片资源等操作
                for (int i = _imageList.Count - 1; i >= 0; i--)
                {
                    _imageList[i].Dispose();
                }

                switch (_delType)
                {
                    case DelType.None:
                        break;
                    case DelType.delFiles:
                        // The folder is searched again with the same pattern, so every matching
                        // file found now is deleted, including files added after construction.
                        string[] fileNames = Directory.GetFiles(_folderPath, "*." + _imageType.ToString());
                        for (int i = fileNames.Length-1; i>=0; i--)
                        {
                            File.Delete(fileNames[i]);
                        }
                        break;
                    default:
                        break;
                }

                return resultImage;
            }

            return null;
        }

         /// <summary>
        /// 超长截图拼接
        /// </summary>
        /// <param name="imageFileNames">截图文件，按第一张的宽高比例缩放</param>
        /// <param name="longPictureWidth">长图宽度</param>
        /// <returns></returns>
        public static System.Drawing.Image Merge(string[] imageFileNames, int longPictureWidth)
        {
            // The first file is opened only to read its aspect ratio, which is why it is disposed
            // and removed right away; imageFileNames needs at least one entry. For example, with a
            // first image of 800x600 and a width of 400, each slot is 400x300, and three files
            // give a 400x900 result.
            List<System.Drawing.Bitmap> bitmaps = new List<System.Drawing.Bitmap>();
            bitmaps.Add(new System.Drawing.Bitmap(imageFileNames[0]));
            int width = longPictureWidth;
            int height = (int)(1.0 * width * bitmaps[0].Height / bitmaps[0].Width);
            int outWidth = longPictureWidth;
            int outHeight = height * imageFileNames.Length;

            bitmaps[0].Dispose();
            bitmaps.RemoveAt(0);

            //以固定宽度，等比例缩放所有图像
            foreach (var item in imageFileNames)
            {
                // Each image is stretched to exactly width x height whatever its own ratio, and
                // the full-size original is disposed as soon as it has been scaled.
                System.Drawing.Bitmap bitmap1 = new System.Drawing.Bitmap(item);
                System.Drawing.Bitmap bitmap2 = new System.Drawing.Bitmap(bitmap1, width, height);
                bitmap1.Dispose();
                bitmaps.Add(bitmap2);
            }


            System.Drawing.Bitmap result = new System.Drawing.Bitmap(outWidth, outHeight);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(result);
            g.DrawImage(result, outWidth, outHeight);
            int yheigh = 0;
            foreach (var img in bitmaps)
            {
                g.DrawImage(img, 0, yheigh, width, height);
                yheigh += height;
            }
            // Only the scaled copies are disposed here; the caller owns the returned image.
            for (int i = bitmaps.Count - 1; i >= 0; i--)
            {
                bitmaps[i].Dispose();
            }
            return result;
        }



    }
}
