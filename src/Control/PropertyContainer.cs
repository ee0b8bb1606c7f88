/*
 * A property-grid row made of a name label plus one value editor (read-only label, text box,
 * colour swatch, image-file box, one combo, or a type/channel combo pair). Each editor is picked
 * by calling one set*Prop method after construction, which makes that editor visible and wires its
 * handlers. The string field preValue holds the last committed value; edits are validated,
 * compared against it, and only a real difference raises the typed change event, then
 * changedValue, then updates preValue. A rejected edit restores the editors from preValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;

using DlDesigner.Model;
using DlDesigner.Lib;
using DlDesigner.Views;

namespace DlDesigner.Control
{
    public class PropertyContainer : UserControl
    {

        #region field

        /// <summary>
        /// Last committed value in string form, used both for change detection and for reverting
        /// after a rejected edit. For the combo pair it holds DataIfProperty.ToString(), and for
        /// images the full path rather than the shown file name.
        /// </summary>
        private string preValue;
        /// <summary>
        /// Passed to GlobalConstant.CHNO_LIST together with the selected type to build the channel
        /// list.
        /// </summary>
        private PRJ_DEV_TYPE devType;

        #endregion

        #region event

        /// <summary>
        /// Lets the host reject an edit by setting Cancel; valueValidating only raises it while
        /// Cancel is still false, so built-in number checks run first.
        /// </summary>
        public event CancelEventHandler validateProp;

        /// <summary>
        /// These events and changedValue are invoked without a null check, so the host must
        /// subscribe to the ones its editor uses before the user can commit a value.
        /// </summary>
        public event PropertyEventHandler<string> changeString;
        public event PropertyEventHandler<int> changeInteger;
        public event PropertyEventHandler<double> changeDouble;
        public event PropertyEventHandler<Color> changeColor;
        public event PropertyEventHandler<DataIfProperty> changeDataIfProp;

        public event EventHandler changedValue;
        #endregion

        #region control

        private IContainer components;

        private Label lblName;
        private Label lblValue;
        private ComboBox cmbValue;
        private ColorDialog dialogColor;

        #endregion

        /// <summary>
        /// Every editor starts hidden and exactly one is revealed by the set*Prop call that
        /// follows; alphaNumOnly is only forwarded to the text box.
        /// </summary>
        public PropertyContainer(string name, PRJ_DEV_TYPE Type, bool alphaNumOnly = false)
        {
            InitializeComponent();
            // The lists bind at once, so a value selected before the row is shown stays selected.
            BindingContext = new BindingContext();
            Dock = DockStyle.Bottom;
            lblValue.Visible = false;
            txtValue.Visible = false;
            txtValue.AlphaNumOnly = alphaNumOnly;
            cmbValue.Visible = false;
            cmbValueType.Visible = false;
            cmbValueChNo.Visible = false;
            tblPnlValue.Visible = false;
            lblName.Text = name;
            devType = Type;

            // パーツ、プロジェクトのフォント設定
            if (FormAppSetting.APP_LANGUAGE != FormAppSetting.APP_LANGUAGE_CODE_JA)
            {
                // Outside Japanese, the single combo switches to Arial but keeps its designer
                // size, style and unit.
                cmbValue.Font = new Font("Arial", cmbValue.Font.Size, cmbValue.Font.Style, cmbValue.Font.Unit);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Repaints the whole row after the base resize handling has laid out the children.
            Refresh();
        }

        /// <summary>
        /// In read-only mode only the label is shown and the row drops out of tab order; otherwise
        /// a null value is stored as an empty string.
        /// </summary>
        public void setTextProp(string value, bool readOnly = false)
        {
            if (readOnly)
            {
                lblValue.Text = preValue = value ?? string.Empty;
                TabStop = false;
                lblValue.Visible = true;
            }
            else
            {
                txtValue.Text = preValue = value ?? string.Empty;
                // These handlers sit on the row itself; the text box's own Validating/Validated
                // below are forwarded through OnValidating/OnValidated, so focus loss from the
                // text box runs them.
                Validating += (sender, e) =>
                {
                    valueValidating(txtValue, e);
                    if (e.Cancel)
                    {
                        txtValue.Focus();
                    }
                };
                // Comparing with preValue means leaving the field without editing raises nothing.
                Validated += (sender, e) =>
                {
                    if (txtValue.Text != preValue)
                    {
                        changeString(this, new PropertyEventArgs<string>(txtValue.Text));
                        changedValue(this, EventArgs.Empty);
                        preValue = txtValue.Text;
                    }
                };
                txtValue.Validating += (sender, e) => { OnValidating(e); };
                txtValue.Validated += (sender, e) => { OnValidated(e); };
                txtValue.Visible = true;
            }
        }

        public void setIntegerProp(int value, bool readOnly = false)
        {
            if (readOnly)
            {
                // Parent is the designer panel holding the editors, so numeric rows get half its
                // width, e.g. 191 becomes 95.
                lblValue.Parent.Width /= 2;
                lblValue.Text = preValue = Convert.ToString(value);

                lblValue.TextAlign = ContentAlignment.MiddleRight;
                TabStop = false;
                lblValue.Visible = true;
            }
            else
            {
                txtValue.Parent.Width /= 2;
                txtValue.ImeMode = ImeMode.Disable;
                // int.MaxValue prints as ten characters, so the limit is nine, which keeps any
                // typed number such as 999999999 or -99999999 inside int range.
                txtValue.MaxLength = Convert.ToString(int.MaxValue).Length - 1;
                txtValue.Text = preValue = Convert.ToString(value);

                txtValue.TextAlign = HorizontalAlignment.Right;
                Validating += (sender, e) =>
                {
                    // 数値の入力チェック。
                    var str = txtValue.Text;
                    // Checks run in order, non-empty, then integer, then the host validator, and
                    // each is skipped once an earlier one has cancelled because of the
                    // short-circuit ||.
                    e.Cancel = (e.Cancel || !Util.checkNotEmpty(str, lblName.Text));
                    e.Cancel = (e.Cancel || !Util.checkInteger(str, lblName.Text));
                    valueValidating(txtValue, e);
                    if (e.Cancel)
                    {
                        txtValue.Focus();
                    }
                };
                Validated += (sender, e) =>
                {
                    if (txtValue.Text != preValue)
                    {
                        // Safe to parse here because Validated only follows a Validating pass that
                        // was not cancelled.
                        changeInteger(this, new PropertyEventArgs<int>(Convert.ToInt32(txtValue.Text)));
                        changedValue(this, EventArgs.Empty);
                        preValue = txtValue.Text;
                    }
                };
                txtValue.Validating += (sender, e) => { OnValidating(e); };
                txtValue.Validated += (sender, e) => { OnValidated(e); };
                txtValue.Visible = true;
            }
        }

        public void setDoubleProp(double value, bool readOnly = false)
        {
            if (readOnly)
            {
                lblValue.Parent.Width /= 2;
                lblValue.Text = preValue = Convert.ToString(value);

                lblValue.TextAlign = ContentAlignment.MiddleRight;

                TabStop = false;
                lblValue.Visible = true;
            }
            else
            {
                txtValue.Parent.Width /= 2;
                txtValue.ImeMode = ImeMode.Disable;
                // Unlike the integer editor, MaxLength stays at the designer's 100.
                txtValue.Text = preValue = Convert.ToString(value);

                txtValue.TextAlign = HorizontalAlignment.Right;
                Validating += (sender, e) =>
                {
                    // 数値の入力チェック。
                    var str = txtValue.Text;
                    e.Cancel = (e.Cancel || !Util.checkNotEmpty(str, lblName.Text));
                    e.Cancel = (e.Cancel || !Util.checkDouble(str, lblName.Text));
                    valueValidating(txtValue, e);
                    if (e.Cancel)
                    {
                        txtValue.Focus();
                    }
                };
                Validated += (sender, e) =>
                {
                    if (txtValue.Text != preValue)
                    {
                        changeDouble(this, new PropertyEventArgs<double>(Convert.ToDouble(txtValue.Text)));
                        changedValue(this, EventArgs.Empty);
                        preValue = txtValue.Text;
                    }
                };
                txtValue.Validating += (sender, e) => { OnValidating(e); };
                txtValue.Validated += (sender, e) => { OnValidated(e); };
                txtValue.Visible = true;
            }
        }

        /// <summary>
        /// A valueTransparent of true shows Transparent regardless of the RGB values; null also
        /// means no Transparent menu is offered. preValue holds the colour's display string, so
        /// changes are detected by that text.
        /// </summary>
        public void setColorProp(int valueR, int valueG, int valueB, bool? valueTransparent = null)
        {

            setColor(valueTransparent == true ? Color.Transparent : Color.FromArgb(valueR, valueG, valueB));
            preValue = lblValue.Text;

            lblValue.Click += (sender, e) =>
            {
                // Custom colours are shared through GlobalConstant so every colour row offers the
                // same palette.
                dialogColor.CustomColors = GlobalConstant.CustomColors;
                dialogColor.Color = lblValue.BackColor;
                if (dialogColor.ShowDialog() == DialogResult.OK)
                {
                    GlobalConstant.CustomColors = dialogColor.CustomColors;
                    // The dialog starts from the current back colour, which may be Transparent;
                    // such a result is turned into White so the dialog only applies opaque
                    // colours.
                    if (dialogColor.Color == Color.Transparent)
                    {
                        dialogColor.Color = Color.White;
                    }
                    setColor(dialogColor.Color);
                    if (lblValue.Text != preValue)
                    {
                        changeColor(this, new PropertyEventArgs<Color>(dialogColor.Color));
                        changedValue(this, EventArgs.Empty);
                        preValue = lblValue.Text;
                    }
                }
            };

            if (valueTransparent != null)
            {
                // The Transparent menu is only built when the caller passed a transparency flag.
                lblValue.ContextMenuStrip = new ContextMenuStrip();
                var transColor = new ToolStripMenuItem(Util.getColorString(Color.Transparent));
                transColor.Click += (sender, e) =>
                {
                    setColor(Color.Transparent);
                    if (lblValue.Text != preValue)
                    {
                        changeColor(this, new PropertyEventArgs<Color>(Color.Transparent));
                        changedValue(this, EventArgs.Empty);
                        preValue = lblValue.Text;
                    }
                };
                lblValue.ContextMenuStrip.Items.Add(transColor);

                // 表示された時
                lblValue.ContextMenuStrip.Opening += (sender, e) =>
                {
                    // Suppresses the menu when the swatch is already transparent, since choosing
                    // it would change nothing.
                    e.Cancel = (lblValue.BackColor == Color.Transparent);
                };
            }

            lblValue.TabStop = true;
            lblValue.Visible = true;
        }

        /// <summary>
        /// Keeps the swatch background, its text colour from Util.getCC, and its text in step; the
        /// text is what callers compare against preValue.
        /// </summary>
        private void setColor(Color value)
        {
            lblValue.BackColor = value;
            lblValue.ForeColor = Util.getCC(value);
            lblValue.Text = Util.getColorString(value);
        }

        /// <summary>
        /// The box is read-only and shows only the file name, while events carry the full path.
        /// </summary>
        public void setImageProp(string value, string defaultImagePath, bool removableImage = true)
        {
            txtValue.ReadOnly = true;
            txtValue.Text = Path.GetFileName(value);
            preValue = value ?? string.Empty;

            txtValue.Click += (sender, e) =>
            {
                // Only on the first open is the start folder set; afterwards the dialog keeps the
                // last chosen folder and name.
                if (string.IsNullOrEmpty(dialogSelectImage.FileName))
                {
                    // 初期表示の場合はパーツのフォルダ
                    dialogSelectImage.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "BelnoFen");
                }
                if (dialogSelectImage.ShowDialog() == DialogResult.OK)
                {
                    var newFile = new FileInfo(dialogSelectImage.FileName);
                    dialogSelectImage.InitialDirectory = newFile.DirectoryName;
                    dialogSelectImage.FileName = newFile.Name;

                    // Under Shift_JIS a character taking more than one byte makes the byte count
                    // exceed the character count, e.g. a five-character ASCII name gives 5 bytes
                    // and passes.
                    var bytes = Encoding.GetEncoding("Shift_JIS").GetByteCount(newFile.Name);
                    if (bytes != newFile.Name.Length)
                    {
                        // 日本語を含むチェック
                        Util.ShowError(Properties.Resources.ExceptionMessage_ContainsFullWidthChars, false);
                        return;
                    }
                    else if (!Util.checkFnameChars(newFile.Name, Properties.Resources.ErrorMessage_FileNameLabel))
                    {
                        // パス禁止等不正文字チェック
                        return;
                    }
                    else if (bytes > 24)
                    {
                        // With only single-byte characters left, 24 bytes means at most 24
                        // characters.
                        Util.ShowError(string.Format(Properties.Resources.ExceptionMessage_ContainsHalfWidthCharsOverMax, 24), false);
                        return;
                    }
                    else
                    {
                        // ファイルサイズチェック
                        long sizeMaxFile = ProjectControl.getSizeMaxFile();
                        if (newFile.Length > sizeMaxFile)
                        {
                            // The limit is shown in whole megabytes by integer division, e.g.
                            // 10485760 bytes displays as 10.
                            Util.ShowError(string.Format(Properties.Resources.ExceptionMessage_FileSizeOver, (sizeMaxFile / 1024 / 1024)), false);
                            return;
                        }
                    }

                    // A chosen file that passes every check raises events without comparing it to
                    // preValue.
                    txtValue.Text = newFile.Name;
                    changeString(this, new PropertyEventArgs<string>(newFile.FullName));
                    changedValue(this, EventArgs.Empty);
                    preValue = newFile.FullName;
                }
            };
            // Items are rebuilt on every opening from the current preValue rather than fixed once.
            txtValue.ContextMenuStrip = new ContextMenuStrip();

            // デフォルト作成メニューの作成
            var defaultMenu = new ToolStripMenuItem(Properties.Resources.PartsPropMenu_ImageDefaultButton);
            defaultMenu.Click += (sender, e) =>
            {
                txtValue.Text = Path.GetFileName(defaultImagePath);
                changeString(this, new PropertyEventArgs<string>(defaultImagePath));
                changedValue(this, EventArgs.Empty);
                preValue = defaultImagePath;
            };

            // 画像消去メニューの作成
            var emptyMenu = new ToolStripMenuItem(Properties.Resources.PartsPropMenu_ImageEmptyButton);
            emptyMenu.Click += (sender, e) =>
            {
                txtValue.Text = string.Empty;
                changeString(this, new PropertyEventArgs<string>(string.Empty));
                changedValue(this, EventArgs.Empty);
                preValue = string.Empty;
            };

            txtValue.ContextMenuStrip.Opening += (sender, e) =>
            {
                txtValue.ContextMenuStrip.Items.Clear();
                if (!string.IsNullOrEmpty(defaultImagePath) && preValue != defaultImagePath)
                {
                    // パーツ固有のデフォルト（プリセット）画像が設定されていて、現在の画像と異なる場合は、デフォルト作成メニューを表示する
                    txtValue.ContextMenuStrip.Items.Add(defaultMenu);
                }
                if (removableImage && !string.IsNullOrEmpty(preValue))
                {
                    // 画像が選択されていて、removableImageがtrueの場合は画像消去メニューを表示する
                    txtValue.ContextMenuStrip.Items.Add(emptyMenu);
                }
                // If neither item applies, the menu does not open at all.
                e.Cancel = (txtValue.ContextMenuStrip.Items.Count == 0);
            };
            txtValue.Visible = true;
        }

        /// <summary>
        /// Commits on each selection change rather than on focus loss; a null value is stored as an
        /// empty string.
        /// </summary>
        public void setSelectProp(IEnumerable<CodeName> selectList, string value)
        {
            valueBindingSource.DataSource = selectList;
            cmbValue.SelectedValue = preValue = value ?? string.Empty;

            EventHandler cmbValueValidated = (sender, e) =>
            {
                if (!preValue.Equals(cmbValue.SelectedValue))
                {
                    var newValue = Convert.ToString(cmbValue.SelectedValue);
                    changeString(this, new PropertyEventArgs<string>(newValue));
                    changedValue(this, EventArgs.Empty);
                    preValue = newValue;
                }
            };
            // Runs the shared validation first, which on cancel resets the combo to preValue; only
            // an accepted change reaches the commit step.
            cmbValue.SelectedValueChanged += (sender, e) =>
            {
                var arg = new CancelEventArgs();
                valueValidating(sender, arg);
                if (arg.Cancel == false)
                {
                    cmbValueValidated(sender, e);
                }
            };

            cmbValue.Visible = true;
        }

        /// <summary>
        /// The channel list depends on both the chosen type and devType, so it is rebuilt whenever
        /// the type is set or restored.
        /// </summary>
        public void setSelectProp(IEnumerable<CodeName> typeList, string valueType, string valueChNo)
        {
            valueTypeBindingSource.DataSource = typeList;
            cmbValueType.SelectedValue = valueType ?? string.Empty;
            valueChNoBindingSource.DataSource = GlobalConstant.CHNO_LIST(valueType, devType);
            cmbValueChNo.SelectedValue = (valueChNo ?? string.Empty);
            preValue = getDataIfProperty().ToString();

            CancelEventHandler cmbValueValidating = (sender, e) =>
            {
                // Passes the row itself as sender to the host validator.
                valueValidating(this, e);
                if (e.Cancel)
                {
                    // Rebuilds the previous pair by parsing preValue back into type and channel,
                    // then restores the channel list before reselecting the channel.
                    var data = DataIfProperty.ToDataIfProperty(preValue);
                    cmbValueType.SelectedValue = data.Type;
                    valueChNoBindingSource.DataSource = GlobalConstant.CHNO_LIST(data.Type, devType);
                    cmbValueChNo.SelectedValue = Convert.ToString(data.ChNo);
                }
            };
            EventHandler cmbValueValidated = (sender, e) =>
            {
                var newValue = getDataIfProperty();
                if (preValue != newValue.ToString())
                {
                    changeDataIfProp(this, new PropertyEventArgs<DataIfProperty>(newValue));
                    changedValue(this, EventArgs.Empty);
                    preValue = newValue.ToString();
                }
            };

            EventHandler cmbValueSelectedValueChanged = (sender, e) =>
            {
                var arg = new CancelEventArgs();
                cmbValueValidating(sender, arg);
                if (arg.Cancel == false)
                {
                    cmbValueValidated(sender, e);
                }
            };

            // Changing the type only rebuilds the channel list; the validate-and-commit path is
            // attached to the channel combo alone.
            cmbValueType.SelectedValueChanged += (sender, e) =>
            {
                valueChNoBindingSource.DataSource = GlobalConstant.CHNO_LIST(Convert.ToString(cmbValueType.SelectedValue), devType);
            };
            cmbValueChNo.SelectedValueChanged += cmbValueSelectedValueChanged;

            cmbValueType.Visible = true;
            cmbValueChNo.Visible = true;
            tblPnlValue.Visible = true;
        }

        /// <summary>
        /// Enterキーが押下された時に入力エラーチェックを実施する
        /// </summary>
        private void txtValue_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var arg = new CancelEventArgs();
                OnValidating(arg);
                if (!arg.Cancel)
                {
                    OnValidated(e);
                }
            }
        }

        /// <summary>
        /// On cancel the label, text box and single combo are all reset to preValue, whichever
        /// editor is shown.
        /// </summary>
        private void valueValidating(object sender, CancelEventArgs e)
        {
            // 入力チェック
            if (validateProp != null)
            {
                if (e.Cancel == false)
                {
                    validateProp(sender, e);
                }
            }
            if (e.Cancel)
            {
                // 前の値に戻す
                lblValue.Text = txtValue.Text = preValue;
                cmbValue.SelectedValue = preValue;
            }
        }

        /// <summary>
        /// Convert maps a null selection to an empty type and channel 0.
        /// </summary>
        public DataIfProperty getDataIfProperty()
        {
            return new DataIfProperty
            {
                Type = Convert.ToString(cmbValueType.SelectedValue),
                ChNo = Convert.ToInt32(cmbValueChNo.SelectedValue)
            };
        }

        /// <summary>
        /// For host-side updates: sets both label and text box without raising any event and
        /// reports whether anything changed, e.g. preValue "5" with value 5 returns false.
        /// </summary>
        public bool changeIntegerProp(int value)
        {
            if (Convert.ToString(value) != preValue)
            {
                lblValue.Text = txtValue.Text = preValue = Convert.ToString(value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The comparison uses the raw argument, so null against a stored empty string returns true
        /// and stores an empty string again.
        /// </summary>
        public bool changeSelectProp(string value)
        {
            if (value != preValue)
            {
                cmbValue.SelectedValue = preValue = value ?? string.Empty;
                return true;
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns the three binding sources created in InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All editors are stacked at the same spot inside a local panel that is reachable only
        /// through their Parent, so visibility alone decides which one the user sees.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Panel pnlValue = new Panel();
            this.tblPnlValue = new TableLayoutPanel();
            this.cmbValueType = new System.Windows.Forms.ComboBox();
            this.valueTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cmbValueChNo = new System.Windows.Forms.ComboBox();
            this.valueChNoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cmbValue = new System.Windows.Forms.ComboBox();
            this.valueBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.txtValue = new AlphaNumTextBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.dialogColor = new System.Windows.Forms.ColorDialog();
            this.dialogSelectImage = new System.Windows.Forms.OpenFileDialog();
            pnlValue.SuspendLayout();
            this.tblPnlValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueChNoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlValue
            // 
            pnlValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            pnlValue.Controls.Add(this.tblPnlValue);
            pnlValue.Controls.Add(this.cmbValue);
            pnlValue.Controls.Add(this.txtValue);
            pnlValue.Controls.Add(this.lblValue);
            pnlValue.Location = new System.Drawing.Point(128, 3);
            pnlValue.Name = "pnlValue";
            pnlValue.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            pnlValue.Size = new System.Drawing.Size(191, 27);
            pnlValue.TabIndex = 1;
            // 
            // tblPnlValue
            // 
            this.tblPnlValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.tblPnlValue.ColumnCount = 2;
            this.tblPnlValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPnlValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPnlValue.Controls.Add(this.cmbValueType, 0, 0);
            this.tblPnlValue.Controls.Add(this.cmbValueChNo, 1, 0);
            this.tblPnlValue.Location = new System.Drawing.Point(5, 0);
            this.tblPnlValue.Margin = new System.Windows.Forms.Padding(0);
            this.tblPnlValue.Name = "tblPnlValue";
            this.tblPnlValue.RowCount = 1;
            this.tblPnlValue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPnlValue.Size = new System.Drawing.Size(186, 27);
            this.tblPnlValue.TabIndex = 2;
            // 
            // cmbValueType
            // 
            this.cmbValueType.DataSource = this.valueTypeBindingSource;
            this.cmbValueType.DisplayMember = "Name";
            this.cmbValueType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValueType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbValueType.Font = DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.cmbValueType.Location = new System.Drawing.Point(0, 0);
            this.cmbValueType.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValueType.Name = "cmbValueType";
            this.cmbValueType.Size = new System.Drawing.Size(93, 26);
            this.cmbValueType.TabIndex = 0;
            this.cmbValueType.ValueMember = "Code";
            // 
            // valueTypeBindingSource
            // 
            this.valueTypeBindingSource.DataSource = typeof(DlDesigner.Model.CodeName);
            // 
            // cmbValueChNo
            // 
            this.cmbValueChNo.DataSource = this.valueChNoBindingSource;
            this.cmbValueChNo.DisplayMember = "Name";
            this.cmbValueChNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValueChNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValueChNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbValueChNo.Font = DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.cmbValueChNo.Location = new System.Drawing.Point(93, 0);
            this.cmbValueChNo.Margin = new System.Windows.Forms.Padding(0);
            this.cmbValueChNo.Name = "cmbValueChNo";
            this.cmbValueChNo.Size = new System.Drawing.Size(93, 26);
            this.cmbValueChNo.TabIndex = 1;
            this.cmbValueChNo.ValueMember = "Code";
            // 
            // valueChNoBindingSource
            // 
            this.valueChNoBindingSource.DataSource = typeof(DlDesigner.Model.CodeName);
            // 
            // cmbValue
            // 
            this.cmbValue.DataSource = this.valueBindingSource;
            this.cmbValue.DisplayMember = "Name";
            this.cmbValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbValue.Font = DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.cmbValue.Location = new System.Drawing.Point(5, 0);
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.Size = new System.Drawing.Size(186, 26);
            this.cmbValue.TabIndex = 0;
            this.cmbValue.ValueMember = "Code";
            // 
            // valueBindingSource
            // 
            this.valueBindingSource.DataSource = typeof(DlDesigner.Model.CodeName);
            // 
            // txtValue
            // 
            this.txtValue.AlphaNumOnly = false;
            this.txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtValue.Font = DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtValue.Location = new System.Drawing.Point(5, 0);
            this.txtValue.MaxLength = 100;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(186, 24);
            this.txtValue.TabIndex = 0;
            this.txtValue.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtValue_PreviewKeyDown);
            // 
            // lblValue
            // 
            this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblValue.Font = DlDesigner.Properties.Settings.Default.BasicTitleFont;
            this.lblValue.Location = new System.Drawing.Point(5, 0);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(186, 27);
            this.lblValue.TabIndex = 0;
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.SystemColors.Info;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblName.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.lblName.Location = new System.Drawing.Point(3, 3);
            this.lblName.Name = "lblName";
            this.lblName.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.lblName.Size = new System.Drawing.Size(125, 29);
            this.lblName.TabIndex = 0;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dialogSelectImage
            // 
            this.dialogSelectImage.Filter = "Image Files (*.png, *.jpg, *.tif, *.gig, *.bmp)|*.png;*.jpg;*.jpeg;*.tif;*.gif;*.bm" +
    "p";
            // 
            // PropertyContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(pnlValue);
            this.Controls.Add(this.lblName);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PropertyContainer";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(322, 35);
            pnlValue.ResumeLayout(false);
            pnlValue.PerformLayout();
            this.tblPnlValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.valueTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueChNoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private OpenFileDialog dialogSelectImage;
        /// <summary>
        /// Feeds the single combo; its items bind Name for display and Code as the value.
        /// </summary>
        private BindingSource valueBindingSource;
        private TableLayoutPanel tblPnlValue;
        /// <summary>
        /// Feeds the type combo of the pair editor.
        /// </summary>
        private BindingSource valueTypeBindingSource;
        /// <summary>
        /// Feeds the channel combo; its data source is replaced whenever the type changes.
        /// </summary>
        private BindingSource valueChNoBindingSource;
        private ComboBox cmbValueType;
        private ComboBox cmbValueChNo;
        /// <summary>
        /// Its AlphaNumOnly flag comes from the constructor argument.
        /// </summary>
        private AlphaNumTextBox txtValue;
    }
}
