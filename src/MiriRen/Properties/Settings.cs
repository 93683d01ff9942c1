/*
 * Hooks SettingsSaving so that each setting is reassigned its own current value immediately before
 * the settings are written.
 */
using System.Configuration;

namespace MiriRen.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // 保存前重新写入每一项设置：Mono保存时把本次未改动过的设置写成空值。
            this.SettingsSaving += (sender, e) =>
            {
                foreach (SettingsProperty property in this.Properties)
                {
                    this[property.Name] = this[property.Name];
                }
            };
        }
    }
}
