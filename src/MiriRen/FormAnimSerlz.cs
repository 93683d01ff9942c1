using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    /// <summary>
    /// 动画序列化：列出当前幻灯片的动画及其时间，把选中的动画（未选则全部）按顺序设置延迟和时长：
    /// 第一个动画延迟为“开始”，其后的动画与上一动画同时开始，延迟依次加“间隔”。
    /// </summary>
    public class FormAnimSerlz : Form
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app;
        private readonly List<Effect> _effects = new List<Effect>();
        private readonly ListView lvEffects = new ListView();
        private readonly NumericUpDown numStart = new NumericUpDown();
        private readonly NumericUpDown numStep = new NumericUpDown();
        private readonly NumericUpDown numDuration = new NumericUpDown();
        private readonly Button btnApply = new Button();
        private readonly Button btnRefresh = new Button();

        public FormAnimSerlz()
        {
            app = Globals.ThisAddIn.Application;
            Text = "动画序列化";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(440, 330);

            lvEffects.Name = "lvEffects";
            lvEffects.View = System.Windows.Forms.View.Details;
            lvEffects.FullRowSelect = true;
            lvEffects.HideSelection = false;
            lvEffects.Bounds = new Rectangle(10, 10, 420, 230);
            lvEffects.Columns.Add("序号", 40);
            lvEffects.Columns.Add("对象", 110);
            lvEffects.Columns.Add("效果", 100);
            lvEffects.Columns.Add("开始", 70);
            lvEffects.Columns.Add("延迟", 45);
            lvEffects.Columns.Add("时长", 45);
            Controls.Add(lvEffects);

            AddNumber("开始(秒)", numStart, "numStart", 10, 0m);
            AddNumber("间隔(秒)", numStep, "numStep", 150, 0.2m);
            AddNumber("时长(秒,0为不变)", numDuration, "numDuration", 290, 0m);

            btnRefresh.Name = "btnRefresh";
            btnRefresh.Text = "刷新";
            btnRefresh.Bounds = new Rectangle(250, 295, 85, 26);
            btnRefresh.Click += (s, e) => LoadEffects();
            btnApply.Name = "btnApply";
            btnApply.Text = "应用";
            btnApply.Bounds = new Rectangle(345, 295, 85, 26);
            btnApply.Click += btnApply_Click;
            Controls.Add(btnRefresh);
            Controls.Add(btnApply);
            AcceptButton = btnApply;

            LoadEffects();
            // 功能区打开本窗体时禁用了按钮，关闭时恢复。
            FormClosed += (s, e) => Globals.Ribbons.MiriRenRibbon.btnAnimTiming.Enabled = true;
        }

        private void AddNumber(string text, NumericUpDown num, string name, int x, decimal value)
        {
            Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(x, 250) });
            num.Name = name;
            num.DecimalPlaces = 2;
            num.Increment = 0.1m;
            num.Maximum = 60;
            num.Value = value;
            num.Bounds = new Rectangle(x, 268, 120, 21);
            Controls.Add(num);
        }

        /// <summary>
        /// 读取当前幻灯片主序列的动画。
        /// </summary>
        private void LoadEffects()
        {
            _effects.Clear();
            lvEffects.Items.Clear();
            Slide slide = app.ActiveWindow.View.Slide;
            foreach (Effect eff in slide.TimeLine.MainSequence)
            {
                _effects.Add(eff);
                ListViewItem item = new ListViewItem(_effects.Count.ToString());
                item.SubItems.Add(eff.Shape.Name);
                item.SubItems.Add(eff.EffectType.ToString().Replace("msoAnimEffect", ""));
                item.SubItems.Add(TriggerText(eff.Timing.TriggerType));
                item.SubItems.Add(eff.Timing.TriggerDelayTime.ToString("0.##"));
                item.SubItems.Add(eff.Timing.Duration.ToString("0.##"));
                lvEffects.Items.Add(item);
            }
        }

        private static string TriggerText(MsoAnimTriggerType type)
        {
            switch (type)
            {
                case MsoAnimTriggerType.msoAnimTriggerOnPageClick: return "单击时";
                case MsoAnimTriggerType.msoAnimTriggerWithPrevious: return "与上一动画同时";
                case MsoAnimTriggerType.msoAnimTriggerAfterPrevious: return "上一动画之后";
                case MsoAnimTriggerType.msoAnimTriggerOnShapeClick: return "触发器";
                default: return type.ToString();
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            List<Effect> effects = new List<Effect>();
            foreach (int index in lvEffects.SelectedIndices)
            {
                effects.Add(_effects[index]);
            }
            if (effects.Count == 0) effects.AddRange(_effects);
            if (effects.Count == 0)
            {
                MessageBox.Show("当前幻灯片没有动画");
                return;
            }

            float start = (float)numStart.Value;
            float step = (float)numStep.Value;
            float duration = (float)numDuration.Value;
            for (int k = 0; k < effects.Count; k++)
            {
                Timing timing = effects[k].Timing;
                // 第一个动画保留原来的开始方式，其后的都与它同时开始，只靠延迟排开。
                if (k > 0) timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                timing.TriggerDelayTime = start + step * k;
                if (duration > 0) timing.Duration = duration;
            }
            LoadEffects();
        }
    }
}
