/*
 * TextBox that keeps its contents a numeric string. OnKeyPress rejects keys other than digits,
 * control keys and, when the flags allow, '-' and '.', then reformats the text through double
 * parsing, falling back to Melvinia_DefaultValue. OnTextChanged rewrites any text, typed or
 * assigned, so that only one leading '-' and one '.' survive. Number reads the result back as a
 * double.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MiriRen
{
    //整数TextBox
    class MelviniaEX_TextBox_Int : TextBox
    {
        public MelviniaEX_TextBox_Int()
        {
            BeforeText = "";
        }

        //未验证值
        public double Melvinia_DefaultValue { get; set; }
        //当前字符串
        private string BeforeText { get; set; }
        //验证后的值
        private string AfterText { get; set; }
        //允许double
        public Boolean Melvinia_AllowDouble { get; set; }
        //允许负值
        public Boolean Melvinia_AllowNegative { get; set; }

        /// <summary>
        /// Parses Text with the current culture. Falls back to Melvinia_DefaultValue when the text
        /// is not a number, including when it is empty.
        /// </summary>
        public double Number
        {
            get
            {
                double value;
                if (Double.TryParse(this.Text,out value))
                {
                    return value;
                }
                return Melvinia_DefaultValue;
            }
        }

        /// <summary>
        /// Only the character itself is checked, not where it would go, so a '-' is accepted
        /// mid-text and then removed by OnTextChanged.
        /// </summary>
        private bool IsValidChar(char ch)
        {
            //输入数字？
            if (Char.IsDigit(ch))
            {
                return true;
            }//不是则输入负号？
            else if (ch == '-')
            {
                if (Melvinia_AllowNegative)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }//不是则输入小数点？
            else if (ch == '.')
            {
                if (Melvinia_AllowDouble)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }//否则输入的是删除键？
            else if (Char.IsControl(ch))
            {
                return true;
            }
            return false;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!IsValidChar(e.KeyChar))
            {
                e.Handled = true;
                // A rejected key is swallowed and the whole text is replaced with the default
                // value.
                this.Text = this.Melvinia_DefaultValue.ToString();
            }
            base.OnKeyPress(e);
            double value;
            // KeyPress runs before the typed character is inserted, so this parse sees the text as
            // it was before the key.
            string before = this.Text;
            if (double.TryParse(this.Text, out value))
            {
                // A trailing '.' is kept so a decimal can still be typed; other text is rewritten
                // in canonical form, e.g. "007" becomes "7".
                if (!this.Text.EndsWith("."))
                    this.Text = value.ToString();
            }
            else
                this.Text = this.Melvinia_DefaultValue.ToString();
            if (this.Text != before)
                this.SelectionStart = this.Text.Length;
        }

        /// <summary>
        /// 将不规则数字字符串转换为规则数字字符串
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            string NumberStr = this.Text;
            bool flag = false;

            // Empty text is left alone, so the box can be cleared and Number then returns the
            // default.
            if (NumberStr != string.Empty && NumberStr != "")
            {
                System.Text.StringBuilder _Return = new System.Text.StringBuilder();
                //只能输入数字-负号-小数点
                if (NumberStr[0] == '-')
                    _Return.Append("-");
                else if (NumberStr[0] == '.')
                {
                    // A leading '.' becomes "0." only if no other '.' follows; otherwise it is
                    // dropped, e.g. ".5" gives "0.5" and ".5.2" gives "5.2".
                    bool f = false;
                    for (int j = 1; j < NumberStr.Length; j++)
                    {
                        if (NumberStr[j] == '.')
                            f = true;
                    }

                    if (!f)
                    {
                        _Return.Append("0.");
                        flag = true;
                    }
                }
                else
                    _Return.Append(NumberStr[0]);

                for (int i = 1; i < NumberStr.Length; i++)
                {
                    if (NumberStr[i] == '-')
                    {
                        // A later '-' is kept only when nothing has been appended yet, which
                        // happens after a dropped leading '.'.
                        if (_Return.Length == 0)
                            _Return.Append(NumberStr[i].ToString());
                        else
                            continue;
                    }
                    else if (NumberStr[i] == '.')
                    {
                        // flag marks that a '.' is already in the output, so later dots are
                        // skipped; e.g. "-1.2.3-4" becomes "-1.234".
                        if (flag)
                            continue;
                        else
                        {
                            _Return.Append(NumberStr[i].ToString());
                            flag = true;
                        }
                    }
                    else
                        _Return.Append(NumberStr[i].ToString());
                }
                this.Text = _Return.ToString();
            }
            base.OnTextChanged(e);
        }
    }
}
