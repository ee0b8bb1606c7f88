/*
 * Shows one designer part as a WinForms button, either as an entry in a parts palette or as a part
 * placed on a page. The palette constructor resolves image file names under the Parts folder of
 * the configuration directory, sizes the part from its off or background image and copies the
 * resolved names and paths into the Org fields. The placed-part constructor wires a layer, copy
 * and delete context menu and mouse handlers for dragging and edge resizing, then refreshParts
 * paints the control from the property. Shapes are drawn into a bitmap; other parts get text,
 * font, colours and a background image for their current display mode. The owner learns of changes
 * through the five events, and layer order is written back as LayerNo on each sibling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DlDesigner.Lib;
using System.Windows.Forms;
using DlDesigner.Model;
using DlDesigner.Model.Parts;
using DlDesigner.Properties;

namespace DlDesigner.Control
{
    /// <summary>
    /// The part model is held by reference, so resizing, layer moves and the on/off toggle write
    /// straight into the object the caller passed in.
    /// </summary>
    public class PartsControl : Button
    {
        /// <summary>
        /// Folder that refreshParts combines with background image names for which
        /// Util.IsUserSelectedImage is true; set by the placed-part constructor and by
        /// changePartsPath.
        /// </summary>
        private string partsPath;
        /// <summary>
        /// Number of selected parts as last passed to refreshParts: 0 for none, 1 for this part
        /// alone, and above 1 for a multi-selection, which also stops the context menu from
        /// opening.
        /// </summary>
        private int selectedCount = 0;
        /// <summary>
        /// Press point in control coordinates while a drag or resize is under way; null otherwise,
        /// which is how MouseMove and MouseUp tell hovering from dragging.
        /// </summary>
        private Point? selectPoint = null;
        public PartsPropertyBase myPartsProperty { get; private set; }

        /// <summary>
        /// Styles a palette entry: docked to the bottom at 39 pixels high so entries stack, with a
        /// flat gray border and the image on the left. UseMnemonic is off, so an ampersand in a
        /// part name is shown literally and not as an access key.
        /// </summary>
        private void InitializeBasePartsComponent()
        {
            Dock = DockStyle.Bottom;
            Height = 39;
            BackColor = Color.FloralWhite;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = Color.Gray;
            FlatAppearance.BorderSize = 1;
            Font = Settings.Default.BasicTitleFont;
            ImageAlign = ContentAlignment.MiddleLeft;
            UseMnemonic = false;
        }

        /// <summary>
        /// Palette constructor; it hooks no mouse handlers and no menu, and it rewrites the image
        /// fields of partsProp in place. For each image slot, a non-empty file name is resolved to
        /// a path under the Parts folder, and the name and path are then copied to the Org fields
        /// even when empty. Only the off or background image is opened, to take the part's default
        /// Width and Height from its pixel size.
        /// </summary>
        public PartsControl(PartsPropertyBase partsProp)
        {
            InitializeBasePartsComponent();

            myPartsProperty = partsProp;
            Text = partsProp.TypeName;

            string partsPath = Path.Combine(GlobalConstant.CONF_DIR, "Parts");
            // The type checks are separate ifs, not else-if, so a property that matches more than
            // one type goes through each matching block.
            if (partsProp is LabelProperty)
            {
                LabelProperty prop = (LabelProperty)partsProp;
                if (!String.IsNullOrEmpty(prop.BgImage))
                {
                    prop.BgImagePath = Path.Combine(partsPath, prop.BgImage);
                    Size imgSize = setImage(prop.BgImagePath);
                    prop.Width = imgSize.Width;
                    prop.Height = imgSize.Height;
                }
                prop.BgImageOrg = prop.BgImage;
                prop.BgImagePathOrg = prop.BgImagePath;
            }

            if (partsProp is ButtonProperty)
            {
                ButtonProperty btProp = (ButtonProperty)partsProp;
                if (!String.IsNullOrEmpty(btProp.OnImage))
                {
                    btProp.OnImagePath = Path.Combine(partsPath, btProp.OnImage);
                }
                btProp.OnImageOrg = btProp.OnImage;
                btProp.OnImagePathOrg = btProp.OnImagePath;

                if (!String.IsNullOrEmpty(btProp.OffImage))
                {
                    btProp.OffImagePath = Path.Combine(partsPath, btProp.OffImage);
                    Size imgSize = setImage(btProp.OffImagePath);
                    btProp.Width = imgSize.Width;
                    btProp.Height = imgSize.Height;
                }
                btProp.OffImageOrg = btProp.OffImage;
                btProp.OffImagePathOrg = btProp.OffImagePath;
            }

            if (partsProp is LampProperty)
            {
                LampProperty lampProp = (LampProperty)partsProp;

                if (!String.IsNullOrEmpty(lampProp.On1Image))
                {
                    lampProp.On1ImagePath = Path.Combine(partsPath, lampProp.On1Image);
                }
                lampProp.On1ImageOrg = lampProp.On1Image;
                lampProp.On1ImagePathOrg = lampProp.On1ImagePath;

                if (!String.IsNullOrEmpty(lampProp.On2Image))
                {
                    lampProp.On2ImagePath = Path.Combine(partsPath, lampProp.On2Image);
                }
                lampProp.On2ImageOrg = lampProp.On2Image;
                lampProp.On2ImagePathOrg = lampProp.On2ImagePath;

                if (!String.IsNullOrEmpty(lampProp.AllOnImage))
                {
                    lampProp.AllOnImagePath = Path.Combine(partsPath, lampProp.AllOnImage);
                }
                lampProp.AllOnImageOrg = lampProp.AllOnImage;
                lampProp.AllOnImagePathOrg = lampProp.AllOnImagePath;

                if (!String.IsNullOrEmpty(lampProp.OffImage))
                {
                    lampProp.OffImagePath = Path.Combine(partsPath, lampProp.OffImage);
                    Size imgSize = setImage(lampProp.OffImagePath);
                    // Lamps are at least 100 pixels wide: an off image 60 pixels wide gives Width
                    // 100, and one 140 wide keeps 140. Lamp buttons below take the image width
                    // unchanged.
                    lampProp.Width = (imgSize.Width < 100) ? 100 : imgSize.Width;
                    lampProp.Height = imgSize.Height;
                }
                lampProp.OffImageOrg = lampProp.OffImage;
                lampProp.OffImagePathOrg = lampProp.OffImagePath;
            }
            if (partsProp is LampButtonProperty)
            {
                LampButtonProperty lampProp = (LampButtonProperty)partsProp;

                if (!String.IsNullOrEmpty(lampProp.On1Image))
                {
                    lampProp.On1ImagePath = Path.Combine(partsPath, lampProp.On1Image);
                }
                lampProp.On1ImageOrg = lampProp.On1Image;
                lampProp.On1ImagePathOrg = lampProp.On1ImagePath;

                if (!String.IsNullOrEmpty(lampProp.On2Image))
                {
                    lampProp.On2ImagePath = Path.Combine(partsPath, lampProp.On2Image);
                }
                lampProp.On2ImageOrg = lampProp.On2Image;
                lampProp.On2ImagePathOrg = lampProp.On2ImagePath;

                if (!String.IsNullOrEmpty(lampProp.AllOnImage))
                {
                    lampProp.AllOnImagePath = Path.Combine(partsPath, lampProp.AllOnImage);
                }
                lampProp.AllOnImageOrg = lampProp.AllOnImage;
                lampProp.AllOnImagePathOrg = lampProp.AllOnImagePath;

                if (!String.IsNullOrEmpty(lampProp.OffImage))
                {
                    lampProp.OffImagePath = Path.Combine(partsPath, lampProp.OffImage);
                    Size imgSize = setImage(lampProp.OffImagePath);
                    lampProp.Width = imgSize.Width;
                    lampProp.Height = imgSize.Height;
                }
                lampProp.OffImageOrg = lampProp.OffImage;
                lampProp.OffImagePathOrg = lampProp.OffImagePath;
            }

            ImageAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Opens the image only to read its pixel size and disposes it at once; an empty path gives
        /// Size.Empty, that is 0 by 0.
        /// </summary>
        private Size setImage(string filePath)
        {
            if (String.IsNullOrEmpty(filePath))
            {
                return Size.Empty;
            }
            using (Image image = Util.readImage(filePath))
            {
                return image.Size;
            }
        }

        /// <summary>
        /// Owner notifications with varying senders: selectParts gets this control on Ctrl-click,
        /// and a one-item List&lt;PartsControl&gt; on a plain press, preceded by null when the
        /// press lands on a resize edge. moveParts gets the drag offset as a Point and then null
        /// when the drag ends. changeParts gets this control, and null after a drag. Each is
        /// invoked directly, so all five need a subscriber once the menu or mouse handlers can
        /// fire.
        /// </summary>
        public event EventHandler selectParts;
        public event EventHandler moveParts;
        public event EventHandler changeParts;
        public event EventHandler copyParts;
        public event EventHandler deleteParts;

        /// <summary>
        /// Cursor chosen at mouse down from where the press landed; Default means the drag moves
        /// the part, while SizeWE, SizeNS and SizeNWSE resize it.
        /// </summary>
        private Cursor selectCursor = Cursors.Default;


        /// <summary>
        /// Builds the placed-part context menu and mouse wiring. Each layer item reorders this
        /// control within Parent.Controls, where index 0 is frontmost, then renumbers LayerNo and
        /// raises changeParts. An item whose move would change nothing raises nothing.
        /// </summary>
        private void InitializePartsComponent()
        {
            ContextMenuStrip = new ContextMenuStrip();

            //Foreground
            ToolStripMenuItem front = new ToolStripMenuItem(Resources.Menu_Parts_Foreground);
            front.Click += (sender, e) =>
            {
                // Index 0 is already frontmost, so nothing is reordered and no event is raised.
                if (Parent.Controls.IndexOf(this) > 0)
                {
                    BringToFront();
                    resetLayerNo();
                    changeParts(this, EventArgs.Empty);
                }
            };
            ContextMenuStrip.Items.Add(front);

            ToolStripMenuItem back = new ToolStripMenuItem(Resources.Menu_Parts_Backmost);
            back.Click += (sender, e) =>
            {
                // The last index is the backmost control.
                if (Parent.Controls.IndexOf(this) < Parent.Controls.Count - 1)
                {
                    SendToBack();
                    resetLayerNo();
                    changeParts(this, EventArgs.Empty);
                }
            };
            ContextMenuStrip.Items.Add(back);

            ToolStripMenuItem forward = new ToolStripMenuItem(Resources.Menu_Parts_Front);
            forward.Click += (sender, e) =>
            {
                // With A, B, C, D at indexes 0 to 3 and this being C, the list is B, D. Sending B
                // back gives A, C, D, B, and sending D back gives A, C, B, D, so C is now at index
                // 1.
                int index = Parent.Controls.IndexOf(this);
                if (index > 0)
                {
                    List<PartsControl> backList = new List<PartsControl>();

                    // Child index 0 is the frontmost control. SendToBack moves a control to the
                    // end (the back). Moving the control just in front of this one, plus every
                    // control behind this one, to the back in their old order leaves this control
                    // one step nearer the front.
                    backList.Add((PartsControl)Parent.Controls[index-1]);
                    for (int i = index + 1; i < Parent.Controls.Count; i++)
                    {
                        backList.Add((PartsControl)Parent.Controls[i]);
                    }
                    // Sending them back one by one in list order keeps their relative order.
                    foreach (PartsControl partsCtrl in backList)
                    {
                        partsCtrl.SendToBack();
                    }

                    resetLayerNo();
                    changeParts(this, EventArgs.Empty);
                }
            };
            ContextMenuStrip.Items.Add(forward);

            ToolStripMenuItem backward = new ToolStripMenuItem(Resources.Menu_Parts_Back);
            backward.Click += (sender, e) =>
            {
                // With A, B, C, D and this being B at index 1, the list is B, D. Sending them back
                // gives A, C, D, B and then A, C, B, D, so B moves to index 2, behind C.
                int index = Parent.Controls.IndexOf(this);
                if (index < Parent.Controls.Count - 1)
                {
                    List<PartsControl> backList = new List<PartsControl>();
                    // Sending this control, then everything from two places behind it onward, to
                    // the back moves this control one step back. The control directly behind it is
                    // not moved, so it ends up in front of this one.
                    backList.Add(this);
                    for (int i = index + 2; i < Parent.Controls.Count; i++)
                    {
                        backList.Add((PartsControl)Parent.Controls[i]);
                    }
                    foreach (PartsControl partsCtrl in backList)
                    {
                        partsCtrl.SendToBack();
                    }

                    resetLayerNo();
                    changeParts(this, EventArgs.Empty);
                }
            };
            ContextMenuStrip.Items.Add(backward);

            ToolStripMenuItem copy = new ToolStripMenuItem(Resources.Menu_Parts_Copy);
            copy.Click += (sender, e) =>
            {
                copyParts(this, EventArgs.Empty);
            };
            ContextMenuStrip.Items.Add(copy);

            ToolStripMenuItem delete = new ToolStripMenuItem(Resources.Menu_Parts_Delete);
            delete.Click += (sender, e) =>
            {
                // Bringing the part to the front and renumbering before deleteParts gives it the
                // top LayerNo, so the parts behind it already hold 1 to Count - 1.
                if (Parent.Controls.IndexOf(this) > 0)
                {
                    BringToFront();
                    resetLayerNo();
                }
                deleteParts(this, EventArgs.Empty);
            };
            ContextMenuStrip.Items.Add(delete);

            // The on/off item is offered only when the property is a ButtonProperty or a
            // LampProperty.
            if (myPartsProperty is ButtonProperty || myPartsProperty is LampProperty)
            {
                ToolStripMenuItem onOff = new ToolStripMenuItem(Resources.Menu_Parts_OnOff);
                onOff.Click += (sender, e) =>
                {
                    if (myPartsProperty is ButtonProperty)
                    {
                        // Buttons flip between ON and OFF; any other stored value counts as off
                        // and becomes ON.
                        switch (((ButtonProperty)myPartsProperty).DefaultDispMode)
                        {
                            case "ON":
                                ((ButtonProperty)myPartsProperty).DefaultDispMode = "OFF";
                                break;
                            default:
                                ((ButtonProperty)myPartsProperty).DefaultDispMode = "ON";
                                break;
                        }
                    }
                    if (myPartsProperty is LampProperty)
                    {
                        // For lamps, any mode other than ON, including ON1, ON2 and ALLON,
                        // switches to ON; ON switches to OFF.
                        switch (((LampProperty)myPartsProperty).DefaultDispMode)
                        {
                            case "ON":
                                ((LampProperty)myPartsProperty).DefaultDispMode = "OFF";
                                break;
                            case "OFF":
                            default:
                                ((LampProperty)myPartsProperty).DefaultDispMode = "ON";
                                break;
                        }
                    }
                    // After the change is reported, the part is repainted so its text, colours and
                    // image follow the new mode.
                    changeParts(this, EventArgs.Empty);

                    refreshParts();
                };
                ContextMenuStrip.Items.Add(onOff);
            }
            // With more than one part selected the menu does not open, so layer, copy and delete
            // actions apply to single parts only.
            ContextMenuStrip.Opening += (sender, e) => e.Cancel = (selectedCount > 1);


            FlatStyle = FlatStyle.Flat;
            // Salmon is also the fill that setSelectedColor applies while pressing and under
            // multi-selection.
            FlatAppearance.MouseDownBackColor = Color.Salmon;


            Font = Settings.Default.BasicTitleFont;

            UseMnemonic = false;

            MouseDown += partsCtrl_MouseDown;
            MouseMove += partsCtrl_MouseMove;
            MouseUp += partsCtrl_MouseUp;
        }

        /// <summary>
        /// Placed-part constructor. myPartsProperty must be set before InitializePartsComponent,
        /// which checks its type to decide whether to add the on/off item. refreshParts then takes
        /// position, size and look from it.
        /// </summary>
        public PartsControl(PartsPropertyBase partsProp, string partsPath)
        {
            myPartsProperty = partsProp;
            this.partsPath = partsPath;

            InitializePartsComponent();
            refreshParts();
        }

        /// <summary>
        /// Repaints the control from myPartsProperty and then reapplies the selection highlight.
        /// Passing selectedCount stores it, and passing nothing keeps the last stored count, so
        /// calls from the menu and MouseUp keep the current highlight.
        /// </summary>
        public void refreshParts(int? selectedCount = null)
        {

            PartsPropertyBase prop = myPartsProperty;
            // The image shown before this refresh is disposed once it has been replaced.
            Image oldImage = BackgroundImage;

            // Position always comes from the property; this method never writes Xpos or Ypos.
            Left = prop.Xpos;
            Top = prop.Ypos;


            // Graphic parts are drawn into a new bitmap of prop.Width by prop.Height and shown as
            // a stretched background. The border is part of that bitmap, so the button's own flat
            // border is switched off.
            if(prop.isGraphic)
            {
                BackColor = Color.Transparent;
                ForeColor = Util.getCC(BackColor);

                FlatAppearance.BorderSize = 0;
                Brush bodyColor = new SolidBrush(prop.BgTransparent ? Color.Transparent : Color.FromArgb(prop.BgR, prop.BgG, prop.BgB));
                // Ids starting with Delta always use a 1 pixel light gray outline, whatever Border
                // and the border colour say. Other shapes use Border as the pen width, drawn in a
                // transparent colour when BdTransparent is set.
                Pen borderColor = prop.Id.StartsWith("Delta") ? new Pen(Color.FromArgb(192, 192, 192), 1) : new Pen(prop.BdTransparent ? Color.Transparent : Color.FromArgb(prop.BdR, prop.BdG, prop.BdB), prop.Border);
                // Half the pen width, truncated, is the inset that keeps a stroke centred on a
                // line inside the bitmap: Border 5 gives 2, and Border 1 gives 0.
                int borderPadding = (int) (borderColor.Width / 2);

                //bitmapを生成
                Image canvas = new Bitmap(prop.Width, prop.Height);
                // The last pixel row and column are at Width - 1 and Height - 1, so shapes use
                // this size to reach the far edges without running off the bitmap.
                Size csize = new Size(canvas.Width - 1, canvas.Height - 1);

                using (Graphics g = Graphics.FromImage(canvas))
                {
                    g.Clear(Color.Transparent);
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    // Straight lines handle every rotation in the point choice, so the RotateFlip
                    // below leaves their bitmap as drawn, as the page does.
                    if (prop.Id.Equals("Straight"))
                    {
                        Point p1, p2;
                        // Rotation picks the end points. Angle 0 and any unlisted angle give a
                        // horizontal line at the top, and 180 gives one at the bottom. Angle 90
                        // gives a vertical line at the left, and 270 one at the right. Angles 45
                        // and 225 give the top-left to bottom-right diagonal, and 135 and 315 give
                        // the other diagonal.
                        switch (prop.Rotate)
                        {
                            case 0:
                            default:
                                p1 = new Point(0, borderPadding);
                                p2 = new Point(csize.Width, borderPadding);
                                break;
                            case 45:
                            case 225:
                                p1 = new Point(0, 0);
                                p2 = new Point(csize.Width, csize.Height);
                                break;
                            case 90:
                                p1 = new Point(borderPadding, 0);
                                p2 = new Point(borderPadding, csize.Height);
                                break;
                            case 135:
                            case 315:
                                p1 = new Point(csize.Width, 0);
                                p2 = new Point(0, csize.Height);
                                break;
                            case 180:
                                p1 = new Point(0, csize.Height - borderPadding);
                                p2 = new Point(csize.Width, csize.Height - borderPadding);
                                break;
                            case 270:
                                p1 = new Point(csize.Width - borderPadding, 0);
                                p2 = new Point(csize.Width - borderPadding, csize.Height);
                                break;
                        }
                        g.DrawLine(borderColor, p1, p2);
                    }
                    else if (prop.Id.Equals("Circle"))
                    {
                        // The fill covers the whole area, while the outline is inset by
                        // borderPadding and shrunk by the pen width. With Border 4 on a 101 by 51
                        // canvas, the outline is drawn at 2,2 with a size of 96 by 46.
                        g.FillEllipse(bodyColor, 0, 0, csize.Width, csize.Height);
                        if (borderColor.Width > 0)
                        {
                            g.DrawEllipse(borderColor, borderPadding, borderPadding, csize.Width - borderColor.Width, csize.Height - borderColor.Width);
                        }
                    }
                    else if (prop.Id.Equals("Rectangle"))
                    {
                        g.FillRectangle(bodyColor, 0, 0, csize.Width, csize.Height);
                        if (borderColor.Width > 0)
                        {
                            g.DrawRectangle(borderColor, borderPadding, borderPadding, csize.Width - borderColor.Width, csize.Height - borderColor.Width);
                        }
                    }
                    else
                    {
                        // Triangles list three corners and repeat the first as the fourth point to
                        // close the outline. Delta1 has its apex at the top centre, Delta2 its
                        // right angle at the bottom left, and Delta3 its right angle at the bottom
                        // right.
                        Point[] pos = new Point[4];
                        if (prop.Id.Equals("Delta1"))
                        {
                            pos[0] = new Point(0, csize.Height);
                            pos[1] = new Point(csize.Width, csize.Height);
                            pos[2] = new Point(csize.Width / 2, 0);
                        }
                        else if (prop.Id.Equals("Delta2"))
                        {
                            pos[0] = new Point(0, 0);
                            pos[1] = new Point(0, csize.Height);
                            pos[2] = new Point(csize.Width, csize.Height);
                        }
                        else if (prop.Id.Equals("Delta3"))
                        {
                            pos[0] = new Point(0, csize.Height);
                            pos[1] = new Point(csize.Width, csize.Height);
                            pos[2] = new Point(csize.Width, 0);
                        }
                        pos[3] = pos[0];
                        g.FillPolygon(bodyColor, pos);
                        g.DrawPolygon(borderColor, pos);
                    }



                    // Only right angles rotate the bitmap of shapes other than straight lines; other
                    // angles are drawn unrotated.
                    switch (prop.Id.Equals("Straight") ? 0 : prop.Rotate)
                    {
                        case 90:
                            canvas.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case 180:
                            canvas.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case 270:
                            canvas.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                    }
                }

                // After a 90 or 270 rotation of a shape the canvas has width and height swapped,
                // so the control takes the canvas size, not prop.Width and prop.Height.
                Size = canvas.Size;
                BackgroundImage = canvas;
                BackgroundImageLayout = ImageLayout.Stretch;
                // The brush and pen are disposed here; the bitmap stays in use as BackgroundImage
                // and is released by a later refresh.
                bodyColor.Dispose();
                borderColor.Dispose();
            }
            else {
                // Other parts use the button's own background colour and flat border.
                BackColor = prop.BgTransparent ? Color.Transparent : Color.FromArgb(prop.BgR, prop.BgG, prop.BgB);
                ForeColor = Util.getCC(BackColor);

                // A zero border still shows a 1 pixel light gray outline, and a transparent border
                // keeps its width but is drawn light gray, so the part's bounds stay visible.
                if (prop.Border == 0)
                {
                    FlatAppearance.BorderColor = Color.LightGray;
                    FlatAppearance.BorderSize = 1;
                }
                else if (prop.BdTransparent)
                {
                    FlatAppearance.BorderColor = Color.LightGray;
                    FlatAppearance.BorderSize = prop.Border;
                }
                else
                {
                    FlatAppearance.BorderColor = Color.FromArgb(prop.BdR, prop.BdG, prop.BdB);
                    FlatAppearance.BorderSize = prop.Border;
                }


                // Size comes straight from the property; unlike shapes, no rotation swap applies.
                Size = new Size(prop.Width, prop.Height);

                // These three are filled by whichever type blocks match and are read after them. A
                // type that sets none of them leaves bgImage and bgRepeat null.
                string textAlign = null;
                string bgImage = null;
                string bgRepeat = null;
                if (prop is LabelProperty)
                {
                    LabelProperty labelProp = (LabelProperty)prop;
                    // An empty Label falls back to the part name, and a non-empty Link underlines
                    // the text.
                    Text = String.IsNullOrEmpty(labelProp.Label) ? labelProp.Name : labelProp.Label;
                    textAlign = labelProp.TextAlign;
                    // The result of getFontSize is scaled by 0.75, so a returned 16 gives a 12
                    // point font.
                    Font = new Font(Font.Name, PartsPropertyBase.getFontSize(labelProp.LabelSize) * 0.75f,
                        (String.IsNullOrEmpty(labelProp.Link)) ? FontStyle.Regular : FontStyle.Underline);
                    ForeColor = Color.FromArgb(labelProp.LabelR, labelProp.LabelG, labelProp.LabelB);

                    bgImage = labelProp.BgImagePath;
                    bgRepeat = labelProp.BgRepeat;
                }
                if (prop is ButtonProperty)
                {
                    ButtonProperty buttonProp = (ButtonProperty)prop;

                    // The stored display mode picks which label, alignment, font size, colour and
                    // image are shown; anything but ON is treated as OFF.
                    switch (buttonProp.DefaultDispMode)
                    {
                        case "ON":
                            Text = (!String.IsNullOrEmpty(buttonProp.OnLabel)) ? buttonProp.OnLabel : buttonProp.Name;
                            textAlign = buttonProp.OnTextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(buttonProp.OnLabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(buttonProp.OnLabelR, buttonProp.OnLabelG, buttonProp.OnLabelB);
                            bgImage = buttonProp.OnImagePath;
                            bgRepeat = buttonProp.OnImageRepeat;
                            break;
                        case "OFF":
                        default:
                            Text = (!String.IsNullOrEmpty(buttonProp.OffLabel)) ? buttonProp.OffLabel : buttonProp.Name;
                            textAlign = buttonProp.OffTextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(buttonProp.OffLabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(buttonProp.OffLabelR, buttonProp.OffLabelG, buttonProp.OffLabelB);
                            bgImage = buttonProp.OffImagePath;
                            bgRepeat = buttonProp.OffImageRepeat;
                            break;
                    }
                }
                if (prop is LampProperty)
                {
                    LampProperty lampProp = (LampProperty)prop;

                    // ON and ON1 both show the first on state; unknown modes show the off state.
                    switch (lampProp.DefaultDispMode)
                    {
                        case "ON":
                        case "ON1":
                            Text = (!String.IsNullOrEmpty(lampProp.On1Label)) ? lampProp.On1Label : lampProp.Name;
                            textAlign = lampProp.On1TextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(lampProp.On1LabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(lampProp.On1LabelR, lampProp.On1LabelG, lampProp.On1LabelB);
                            bgImage = lampProp.On1ImagePath;
                            bgRepeat = lampProp.On1ImageRepeat;
                            break;
                        case "ON2":
                            Text = (!String.IsNullOrEmpty(lampProp.On2Label)) ? lampProp.On2Label : lampProp.Name;
                            textAlign = lampProp.On2TextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(lampProp.On2LabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(lampProp.On2LabelR, lampProp.On2LabelG, lampProp.On2LabelB);
                            bgImage = lampProp.On2ImagePath;
                            bgRepeat = lampProp.On2ImageRepeat;
                            break;
                        case "ALLON":
                            Text = (!String.IsNullOrEmpty(lampProp.AllOnLabel)) ? lampProp.AllOnLabel : lampProp.Name;
                            textAlign = lampProp.AllOnTextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(lampProp.AllOnLabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(lampProp.AllOnLabelR, lampProp.AllOnLabelG, lampProp.AllOnLabelB);
                            bgImage = lampProp.AllOnImagePath;
                            bgRepeat = lampProp.AllOnImageRepeat;
                            break;
                        case "OFF":
                        default:
                            Text = (!String.IsNullOrEmpty(lampProp.OffLabel)) ? lampProp.OffLabel : lampProp.Name;
                            textAlign = lampProp.OffTextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(lampProp.OffLabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(lampProp.OffLabelR, lampProp.OffLabelG, lampProp.OffLabelB);
                            bgImage = lampProp.OffImagePath;
                            bgRepeat = lampProp.OffImageRepeat;
                            break;
                    }
                }
                if (prop is LampButtonProperty)
                {
                    LampButtonProperty lampButtonProp = (LampButtonProperty)prop;

                    // Lamp buttons choose their state the same way lamps do, with ON and ON1
                    // shared and unknown modes shown as off.
                    switch (lampButtonProp.DefaultDispMode)
                    {
                        case "ON":
                        case "ON1":
                            Text = (!String.IsNullOrEmpty(lampButtonProp.On1Label)) ? lampButtonProp.On1Label : lampButtonProp.Name;
                            textAlign = lampButtonProp.On1TextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(lampButtonProp.On1LabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(lampButtonProp.On1LabelR, lampButtonProp.On1LabelG, lampButtonProp.On1LabelB);
                            bgImage = lampButtonProp.On1ImagePath;
                            bgRepeat = lampButtonProp.On1ImageRepeat;
                            break;
                        case "ON2":
                            Text = (!String.IsNullOrEmpty(lampButtonProp.On2Label)) ? lampButtonProp.On2Label : lampButtonProp.Name;
                            textAlign = lampButtonProp.On2TextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(lampButtonProp.On2LabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(lampButtonProp.On2LabelR, lampButtonProp.On2LabelG, lampButtonProp.On2LabelB);
                            bgImage = lampButtonProp.On2ImagePath;
                            bgRepeat = lampButtonProp.On2ImageRepeat;
                            break;
                        case "ALLON":
                            Text = (!String.IsNullOrEmpty(lampButtonProp.AllOnLabel)) ? lampButtonProp.AllOnLabel : lampButtonProp.Name;
                            textAlign = lampButtonProp.AllOnTextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(lampButtonProp.AllOnLabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(lampButtonProp.AllOnLabelR, lampButtonProp.AllOnLabelG, lampButtonProp.AllOnLabelB);
                            bgImage = lampButtonProp.AllOnImagePath;
                            bgRepeat = lampButtonProp.AllOnImageRepeat;
                            break;
                        case "OFF":
                        default:
                            Text = (!String.IsNullOrEmpty(lampButtonProp.OffLabel)) ? lampButtonProp.OffLabel : lampButtonProp.Name;
                            textAlign = lampButtonProp.OffTextAlign;
                            Font = new Font(Font.Name, PartsPropertyBase.getFontSize(lampButtonProp.OffLabelSize) * 0.75f);
                            ForeColor = Color.FromArgb(lampButtonProp.OffLabelR, lampButtonProp.OffLabelG, lampButtonProp.OffLabelB);
                            bgImage = lampButtonProp.OffImagePath;
                            bgRepeat = lampButtonProp.OffImageRepeat;
                            break;
                    }
                }
                if (prop is DataDispProperty)
                {
                    DataDispProperty dataDispProp = (DataDispProperty)prop;
                    // The #,0 pattern adds group separators, and UnderZero fixes the number of
                    // decimal places: AddComma with UnderZero 2 gives #,0.00.
                    string format = (dataDispProp.AddComma) ? "#,0" : "#0";
                    if (dataDispProp.UnderZero > 0)
                    {
                        format += "." + new string('0', dataDispProp.UnderZero);
                    }
                    // The value is scaled to UnderZero decimals, rounded at one further digit to
                    // absorb floating error, and then cut toward zero. For 1.26 with UnderZero 1,
                    // this gives 12.6, then Round(126) / 10 = 12.6, then Floor gives 12, and the
                    // text is 1.2. The value -1.26 gives -1.2 through Ceiling. A scaled value like
                    // 28.9999999 rounds to 29 first, so it does not floor to 28.
                    double num = dataDispProp.DefaultValue;
                    num *= Math.Pow(10, dataDispProp.UnderZero);
                    num = Math.Round(num * 10) / 10;
                    num = (num > 0) ? Math.Floor(num) : Math.Ceiling(num);
                    num /= Math.Pow(10, dataDispProp.UnderZero);
                    Text = num.ToString(format);


                    textAlign = dataDispProp.ValueAlign;
                    Font = new Font(Font.Name, PartsPropertyBase.getFontSize(dataDispProp.ValueSize) * 0.75f);
                    ForeColor = Color.FromArgb(dataDispProp.ValueR, dataDispProp.ValueG, dataDispProp.ValueB);
                }
                if (prop is DataInputProperty)
                {
                    DataInputProperty dataInputProp = (DataInputProperty)prop;
                    string format = (dataInputProp.AddComma) ? "#,0" : "#0";
                    if (dataInputProp.UnderZero > 0)
                    {
                        format += "." + new string('0', dataInputProp.UnderZero);
                    }
                    // Same formatting and truncation toward zero as the data display above.
                    double num = dataInputProp.DefaultValue;
                    num *= Math.Pow(10, dataInputProp.UnderZero);
                    num = Math.Round(num * 10) / 10;
                    num = (num > 0) ? Math.Floor(num) : Math.Ceiling(num);
                    num /= Math.Pow(10, dataInputProp.UnderZero);
                    Text = num.ToString(format);


                    textAlign = dataInputProp.ValueAlign;
                    Font = new Font(Font.Name, PartsPropertyBase.getFontSize(dataInputProp.ValueSize) * 0.75f);
                    ForeColor = Color.FromArgb(dataInputProp.ValueR, dataInputProp.ValueG, dataInputProp.ValueB);
                }
                if (prop is HeaderDispProperty)
                {
                    HeaderDispProperty headerDispProp = (HeaderDispProperty)prop;
                    // Header parts show their name followed by the header key in parentheses; a
                    // name Title with key T shows Title (T).
                    Text = headerDispProp.Name + " (" + headerDispProp.HeaderKey + ")";

                    textAlign = headerDispProp.ValueAlign;
                    Font = new Font(Font.Name, PartsPropertyBase.getFontSize(headerDispProp.ValueSize) * 0.75f);
                    ForeColor = Color.FromArgb(headerDispProp.ValueR, headerDispProp.ValueG, headerDispProp.ValueB);
                }
                if (prop is RegionDispProperty)
                {
                    RegionDispProperty regionDispProp = (RegionDispProperty)prop;
                    Text = regionDispProp.Name;

                    textAlign = regionDispProp.ValueAlign;
                    Font = new Font(Font.Name, PartsPropertyBase.getFontSize(regionDispProp.ValueSize) * 0.75f);
                    ForeColor = Color.FromArgb(regionDispProp.ValueR, regionDispProp.ValueG, regionDispProp.ValueB);
                }
                // Gauges only set their text; font and colours stay as set earlier in this
                // refresh.
                if (prop is GaugeProperty)
                {
                    GaugeProperty gaugeProp = (GaugeProperty)prop;
                    Text = gaugeProp.Name;
                }

                // Only the strings right and left map to side alignment; any other result centres
                // the text.
                switch (PartsPropertyBase.getTextAlignString(textAlign))
                {
                    case "right":
                        TextAlign = ContentAlignment.MiddleRight;
                        break;
                    case "left":
                        TextAlign = ContentAlignment.MiddleLeft;
                        break;
                    default:
                        TextAlign = ContentAlignment.MiddleCenter;
                        break;
                }
                if (String.IsNullOrEmpty(bgImage))
                {
                    BackgroundImage = null;
                }
                else
                {
                    // Names for which Util.IsUserSelectedImage is true are read relative to
                    // partsPath; others are read as given.
                    if (!Util.IsUserSelectedImage(bgImage))
                    {
                        BackgroundImage = Util.readImage(bgImage);
                    }
                    else
                    {
                        BackgroundImage = Util.readImage(Path.Combine(partsPath, bgImage));
                    }
                }
                // The values stretch and repeat map to Stretch and Tile. Any other value,
                // including null, draws the image once at the top left without scaling.
                switch (bgRepeat)
                {
                    case "stretch":
                        BackgroundImageLayout = ImageLayout.Stretch;
                        break;
                    case "repeat":
                        BackgroundImageLayout = ImageLayout.Tile;
                        break;
                    default:
                        BackgroundImageLayout = ImageLayout.None;
                        break;
                }


            }



            // When BackgroundImage still refers to the same object, it is kept. Otherwise the old
            // image is disposed, even when it was replaced by null.
            if (oldImage != BackgroundImage)
            {
                oldImage?.Dispose();
            }

            if (selectedCount != null)
            {
                this.selectedCount = (int)selectedCount;
            }
            setSelectedColor(this.selectedCount);
        }

        /// <summary>
        /// Applies the selection highlight on top of what refreshParts painted, and it lasts until
        /// the next refresh. A count of 0 leaves the part as painted, and 1 gives a magenta border
        /// at least 1 pixel wide. A count of -1, the default used while pressing, fills with the
        /// salmon press colour. Any other count fills with salmon and also hides the background
        /// image.
        /// </summary>
        public void setSelectedColor(int selectedCount = -1)
        {
            switch (selectedCount)
            {
                default:
                    BackColor = FlatAppearance.MouseDownBackColor;
                    BackgroundImage = null;
                    break;
                case 0:
                    break;
                case 1:
                    FlatAppearance.BorderSize = Math.Max(FlatAppearance.BorderSize, 1);
                    FlatAppearance.BorderColor = Color.Magenta;
                    break;
                case -1:
                    BackColor = FlatAppearance.MouseDownBackColor;
                    break;
            }
        }

        /// <summary>
        /// Only stores the folder and does not repaint; the new folder takes effect at the next
        /// refreshParts.
        /// </summary>
        public void changePartsPath(string partsPath)
        {
            this.partsPath = partsPath;
        }

        /// <summary>
        /// Writes each sibling's LayerNo from its index: with three parts, index 0 at the front
        /// gets 3 and index 2 at the back gets 1. Every child of the parent must be a PartsControl,
        /// or the cast throws.
        /// </summary>
        private void resetLayerNo()
        {
            for (int i = 0; i < Parent.Controls.Count; i++)
            {
                ((PartsControl)Parent.Controls[i]).myPartsProperty.LayerNo = Parent.Controls.Count - i;
            }
        }

        /// <summary>
        /// A Ctrl-click only raises selectParts with this control as sender and starts no drag. A
        /// plain press records the press point, picks move or resize from where it landed,
        /// highlights the part and raises selectParts with a one-item list.
        /// </summary>
        private void partsCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            if((ModifierKeys & Keys.Control) == Keys.Control)
            {
                selectParts(this, EventArgs.Empty);
                return;
            }
            selectPoint = e.Location;
            Cursor.Current = selectCursor = getSelectCursor(e.Location);
            setSelectedColor(-1);
            List<PartsControl> selectedNew = new List<PartsControl>();
            selectedNew.Add(this);

            if (selectCursor != Cursors.Default)
            {
                selectParts(null, EventArgs.Empty);
            }
            selectParts(selectedNew, EventArgs.Empty);

        }
        private void partsCtrl_MouseMove(object sender, MouseEventArgs e)
        {

            // Without a press point, only the hover cursor is updated, so edges show resize arrows
            // before any click.
            if (selectPoint == null)
            {
                Cursor.Current = getSelectCursor(e.Location);
            }
            else
            {
                // Capturing the mouse keeps move events arriving when the pointer leaves the
                // control during a drag.
                Capture = true;
                Point p = e.Location;
                // p is the offset from the press point. For a move it is passed as the sender of
                // moveParts, and the control itself is not moved here.
                p.Offset(-selectPoint.Value.X, -selectPoint.Value.Y);

                if (selectCursor == Cursors.Default)
                {
                    moveParts(p, EventArgs.Empty);
                }
                else
                {
                    PartsPropertyBase prop = myPartsProperty;
                    // A right-edge or corner drag grows the width by the offset, to no less than
                    // twice the border and no more than the space left to the parent's right edge;
                    // Min comes last, so the parent limit wins if the two clash. The reference X
                    // becomes the new width, so the next offset is measured from there. Example:
                    // Width 100 at Left 0 in a parent 150 wide, with offset +80, gives 180, capped
                    // to 150.
                    if (selectCursor == Cursors.SizeNWSE || selectCursor == Cursors.SizeWE)
                    {
                        int w = Width + p.X;
                        w = Math.Max(w, prop.Border * 2);
                        w = Math.Min(w, Parent.Width - Left);
                        Width = w;
                        selectPoint = new Point(w, selectPoint.Value.Y);
                    }
                    if (selectCursor == Cursors.SizeNWSE || selectCursor == Cursors.SizeNS)
                    {
                        // Heights follow the same rule against twice the border and the space left
                        // to the parent's bottom edge.
                        int h = Height + p.Y;
                        h = Math.Max(h, prop.Border * 2);
                        h = Math.Min(h, Parent.Height - Top);
                        Height = h;
                        selectPoint = new Point(selectPoint.Value.X, h);
                    }
                    // A shape rotated by 90 or 270 degrees shows its canvas turned, so the
                    // control's height is the part's width and its width is the part's height.
                    if (myPartsProperty.isGraphic && !myPartsProperty.Id.Equals("Straight") && (myPartsProperty.Rotate == 90 || myPartsProperty.Rotate == 270))
                    {
                        myPartsProperty.Width = Height;
                        myPartsProperty.Height = Width;
                    }
                    else
                    {
                        myPartsProperty.Width = Width;
                        myPartsProperty.Height = Height;
                    }

                    // changeParts is raised on every move event of a resize, not only when it
                    // ends.
                    changeParts(this, EventArgs.Empty);


                }
            }
        }

        /// <summary>
        /// Ends a drag or resize. changeParts is raised with this control and then with null,
        /// followed by moveParts with null. The drag state is then cleared and the part repainted
        /// from its property, which redraws a shape's bitmap at its new size and stops it being
        /// stretched.
        /// </summary>
        private void partsCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            if (selectPoint == null)
            {
                return;
            }
            changeParts(this, EventArgs.Empty);
            changeParts(null, EventArgs.Empty);
            moveParts(null, EventArgs.Empty);
            Cursor.Current = selectCursor = Cursors.Default;
            selectPoint = null;
            refreshParts();
        }

        private Cursor getSelectCursor(Point location)
        {

            // The resize zone is the last four pixels inside each edge. For Width 100, X from 96
            // to 99 counts as the right edge, and the strict bounds leave out 95 and 100.
            bool right = ((Width - 5) < location.X && location.X < Width);
            bool bottom = ((Height - 5) < location.Y && location.Y < Height);

            // The corner is tested first, so a press in both zones resizes width and height
            // together.
            if (right && bottom)
            {
                return Cursors.SizeNWSE;
            }
            else if (right)
            {
                return Cursors.SizeWE;
            }
            else if (bottom)
            {
                return Cursors.SizeNS;
            }
            else
            {
                return Cursors.Default;
            }
        }
    }
}
