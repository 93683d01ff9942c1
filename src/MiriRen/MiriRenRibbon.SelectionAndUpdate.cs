/*
 * Passes each PowerPoint selection change on to the favourite-font display, and runs an update
 * check that shows the update button and relabels it when a background update finishes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using Melvinia;
using Microsoft.Office.Tools;
using Melvinia.Libs;
using System.Xml.XPath;
using log4net;
using Newtonsoft.Json;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    public partial class MiriRenRibbon
    {
        public static List<Microsoft.Office.Interop.PowerPoint.Shape> markList = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
        internal void OnAppSelectionChange(PowerPoint.Selection sel)
        {
            ShowSelFontInFav(sel);
        }

        private void CheckUpdate()
        {
            // Any exception from the services or the button is swallowed, so a failed check never
            // reaches the caller.
            try
            {
                if (ApiService.Connected)
                {
                    // The update starts only when the service is connected and IsNewVersion is
                    // false.
                    if (!UpdateService.Default.IsNewVersion)
                    {
                        btnUpdate.Label = "正在更新";
                        btnUpdate.Visible = true;
                        // The callback relabels the button once the update reports completion; no
                        // state object is passed.
                        UpdateService.Default.UpdateAsnyc(r =>
                        {
                            btnUpdate.Label = "更新成功";
                        }, null);
                    }
                }
            }
            catch
            {
            }
        }

        private void UpdateCompleted(IAsyncResult r)
        {
            btnUpdate.Label = "更新成功";
        }

        private void UpdateCompletedWithNewLine(IAsyncResult r)
        {
            btnUpdate.Label = "更新成功\n";
        }

        /// <summary>
        /// Static fields, so every ribbon instance shares these lists.
        /// </summary>
        private static List<PowerPoint.Shape> AppSelectionShapes = new List<PowerPoint.Shape>();

        private static List<PowerPoint.Shape> AppLastSelectionShapes = new List<PowerPoint.Shape>();






    }
}
