/*
 * Represents one page of a designer project: a flat button that lists the page, plus a
 * double-buffered drawing panel that holds the page's part controls. The page's state is a
 * PageProperty, and it is stored on disk under the work path: Htxml/<PageId>.xml holds the page
 * properties, and Htxml/<PageId>/Parts holds one XML file per part and the image files. Parts
 * enter the panel through loadPartsList or createNewParts. Each addition hooks the part's events,
 * so its select, move and change notifications are forwarded through this control's own events.
 * Edits set the transaction flag and commit clears it; saveHtml writes the page's HTML and script
 * into Htmls and copies the referenced images there. Rectangle selection starts with
 * setSelectPoint and runs through the panel's MouseMove and MouseUp handlers.
 */
using DlDesigner.Lib;
using DlDesigner.Model;
using DlDesigner.Model.Parts;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace DlDesigner.Control
{
	/// <summary>
	/// Derives from Button so the page can appear as an entry in a page list. The editing surface
	/// is pnlDraw, which is created here but is not added to this button's own controls.
	/// </summary>
	public class PageControl : Button
	{
		/// <summary>
		/// The same object is changed in place by changePageId, createNewParts (LayerNo of parts
		/// excluded) and commit, which fills in its time stamps.
		/// </summary>
		public PageProperty myPageProperty
		{
			get;
			private set;
		}

		/// <summary>
		/// Every child of this panel is cast to PartsControl by the handlers and loops below, so
		/// only PartsControl instances may be added to it.
		/// </summary>
		public Panel pnlDraw
		{
			get;
			private set;
		}

		/// <summary>
		/// このコントロールが属するプロジェクトで作業が行われているパス
		/// </summary>
		private string workPath;

		/// <summary>
		/// Set by beginTransaction when parts are added or deleted, and cleared by commit. When it
		/// is true at commit time, UpdatedDateTime is refreshed.
		/// </summary>
		public bool transaction
		{
			get;
			private set;
		}

		public void beginTransaction()
		{
			transaction = true;
		}

		#region スケールやレイアウト、複数選択などのプロパティ

		/// <summary>
		/// 複数選択矩形描画のための自身の座標
		/// </summary>
		private Point? selectPoint;

		/// <summary>
		/// 複数選択のための矩形描画を行うグラフィック
		/// </summary>
		private Graphics guideRectangle;

		#endregion

		#region イベント
		/// <summary>
		/// ページコピーのメニュー項目を選択された
		/// </summary>
		public event EventHandler copyPage;

		/// <summary>
		/// ページ削除のメニュー項目を選択された
		/// </summary>
		public event EventHandler deletePage;

		/// <summary>
		/// 部品を選択された
		/// </summary>
		public event EventHandler selectParts;

		/// <summary>
		/// 部品が移動させられた
		/// </summary>
		public event EventHandler moveParts;

		/// <summary>
		/// 部品が変更された
		/// </summary>
		public event EventHandler changeParts;

		/// <summary>
		/// Double buffering keeps the panel from flickering while it repaints its parts and
		/// background.
		/// </summary>
		private class DrawPanel : Panel
		{
			public DrawPanel()
			{
				this.DoubleBuffered = true;
			}
		}
		#endregion

		#region 初期の位置で定義している変数の初期化

		private void InitializePageComponent()
		{
			#region コンテキストメニュー（右クリック時のメニュー）を作成

			// The two menu items only raise copyPage and deletePage with this control as the
			// sender; the owner decides what copying or deleting the page does.
			this.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();


			System.Windows.Forms.ToolStripMenuItem copyItem = new System.Windows.Forms.ToolStripMenuItem(Properties.Resources.Menu_Page_Copy);
			copyItem.Click += delegate(object sender, EventArgs e)
			{
				copyPage.Invoke(this, e);
			};
			this.ContextMenuStrip.Items.Add(copyItem);

			System.Windows.Forms.ToolStripMenuItem deleteItem = new System.Windows.Forms.ToolStripMenuItem(Properties.Resources.Menu_Page_Delete);
			deleteItem.Click += delegate(object sender, EventArgs e)
			{
				deletePage.Invoke(this, e);
			};
			this.ContextMenuStrip.Items.Add(deleteItem);

			#endregion

			// 編集領域
			pnlDraw = new DrawPanel();
			pnlDraw.Margin = new System.Windows.Forms.Padding(0);
			pnlDraw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// The handler is attached before any part is added, so parts from both loadPartsList
			// and createNewParts have their events forwarded.
			pnlDraw.ControlAdded += new System.Windows.Forms.ControlEventHandler(pnlDraw_ControlAdded);
			pnlDraw.MouseMove += new System.Windows.Forms.MouseEventHandler(pnlDraw_MouseMove);
			pnlDraw.MouseUp += new System.Windows.Forms.MouseEventHandler(pnlDraw_MouseUp);

			// ページ一覧に表示される状態
			this.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Height = 39;

			this.BackColor = System.Drawing.Color.FloralWhite;
			this.ForeColor = Util.getCC(this.BackColor);
			this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.FlatAppearance.BorderColor = Color.Gray;
			this.FlatAppearance.BorderSize = 1;

			this.Font = Properties.Settings.Default.BasicTitleFont;
			// With mnemonics off, an '&' in a page name is shown literally instead of marking an
			// access key; AutoEllipsis shortens names too long for the 39-pixel entry.
			this.UseMnemonic = false;
			this.AutoEllipsis = true;
		}
		#endregion

		/// <summary>
		/// The order matters: InitializePageComponent creates pnlDraw before refreshPage uses it,
		/// and the property and work path must be set before any path helper runs. When a source
		/// control is given, pageProp is expected to carry a different PageId, because the source's
		/// whole page directory is copied to this page's directory.
		/// </summary>
		public PageControl(PageProperty pageProp, string workPath, PageControl sourcePageCtrl = null)
		{
			// メンバコンポーネントの初期化
			InitializePageComponent();

			myPageProperty = pageProp;
			this.workPath = workPath;
			if (sourcePageCtrl != null)
			{
				// The copy happens before refreshPage so that the background image is read from
				// the copied Parts folder. The copy also leaves the directory existing, so the
				// creation step below is skipped.
				FileSystem.CopyDirectory(sourcePageCtrl.getPagePath(), getPagePath());
			}
			refreshPage();

			string pageFilePath = getPagePath();
			// Only a page with no directory yet, that is a new blank page, gets its page and Parts
			// folders created here.
			if (!Directory.Exists(pageFilePath))
			{
				Directory.CreateDirectory(pageFilePath);
				Directory.CreateDirectory(getPartsPath());
			}
		}

		/// <summary>
		/// Modelの情報(myPageProps)に基づいて表示内容を更新する
		/// </summary>
		public void refreshPage()
		{
			// Reapplies size, colours, background image and layout, and the names, from the
			// PageProperty. The background image file is read again from the Parts folder on every
			// call.
			PageProperty prop = myPageProperty;
			pnlDraw.Size = new System.Drawing.Size(prop.Width, prop.Height);
			pnlDraw.BackColor = Color.FromArgb(prop.BgR, prop.BgG, prop.BgB);
			pnlDraw.ForeColor = Util.getCC(pnlDraw.BackColor);
			// The previous background image is disposed once it has been replaced.
			Image oldImage = pnlDraw.BackgroundImage;
			if (string.IsNullOrEmpty(prop.BgImagePath))
			{
				pnlDraw.BackgroundImage = null;
			}
			else
			{
				pnlDraw.BackgroundImage = Util.readImage(Path.Combine(getPartsPath(), prop.BgImagePath));
			}
			// The old image is disposed only after the new one is assigned, so the panel never
			// holds a disposed image.
			oldImage?.Dispose();
			// Calling Equals on the literal also copes with a null BgRepeat. "stretch" maps to
			// Stretch and "repeat" maps to Tile; any other value draws the image once at the top
			// left.
			if ("stretch".Equals(prop.BgRepeat))
			{
				pnlDraw.BackgroundImageLayout = ImageLayout.Stretch;
			}
			else if ("repeat".Equals(prop.BgRepeat))
			{
				pnlDraw.BackgroundImageLayout = ImageLayout.Tile;
			}
			else
			{
				pnlDraw.BackgroundImageLayout = ImageLayout.None;
			}

			this.Text = myPageProperty.PageName;
			pnlDraw.Text = prop.PageName;
		}

		#region パス関係処理

		/// <summary>
		/// ページ情報が保存されているパスの取得
		/// </summary>
		/// <returns>ページ定義ファイルパス</returns>
		private string getPageFilePath()
		{
			// For PageId "p1" this gives workPath/Htxml/p1.xml, next to the page directory
			// workPath/Htxml/p1, whose Parts subfolder is workPath/Htxml/p1/Parts.
			return Path.Combine(this.workPath, "Htxml", myPageProperty.PageId + ".xml");
		}

		/// <summary>
		/// ページファイルが保存されているパスの取得
		/// </summary>
		/// <returns>ページ定義ファイルパス</returns>
		private string getPagePath()
		{
			return Path.Combine(this.workPath, "Htxml", myPageProperty.PageId);
		}

		/// <summary>
		/// パーツファイルが保存されているパスの取得
		/// </summary>
		/// <returns>パーツファイルパス</returns>
		private string getPartsPath()
		{
			return Path.Combine(getPagePath(), "Parts");
		}

		/// <summary>
		/// HTMLで出力されるパスの取得
		/// </summary>
		/// <returns>HTMLが出力されるパス</returns>
		private string getHtmlPath()
		{
			return Path.Combine(this.workPath, "Htmls");
		}

		/// <summary>
		/// ページのIDを変える時呼ぶ
		/// </summary>
		/// <param name="pageId"></param>
		public void changePageId(string pageId)
		{
			// The old directory path is captured before PageId changes, because getPagePath
			// depends on PageId. The old page XML is deleted, not renamed, so a later commit is
			// needed to write the XML under the new id.
			if (myPageProperty.PageId != pageId)
			{
				string oldPagePath = getPagePath();

				// pageIdが違うのでファイルパス名を古いものを削除
				File.Delete(getPageFilePath());

				// 新たなpageIDの設定
				myPageProperty.PageId = pageId;
				// Parts are repointed to the new Parts path before the directory is actually
				// moved.
				foreach (PartsControl partsCtrl in pnlDraw.Controls)
				{
					// 画像を持つパーツのパスの参照を新しいものに変更
					partsCtrl.changePartsPath(getPartsPath());
				}

				// ディレクトリ名を変更
				string tempPath;
				// Picks a random name in the temp folder that no file or directory already uses.
				do
				{
					tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
				} while (Directory.Exists(tempPath) || File.Exists(tempPath));

				// Two moves through a temporary location let the rename succeed even when the old
				// and new ids differ only in letter case on a case-insensitive file system.
				Directory.Move(oldPagePath, tempPath);
				Directory.Move(tempPath, getPagePath());
			}
		}

		public void copyImage(string sourcePath, string destFileName)
		{
			// The destination name is relative to the Parts folder, where refreshPage, the parts
			// and saveParts look for images.
			Util.copyFile(sourcePath, Path.Combine(getPartsPath(), destFileName), true);
		}
		#endregion

		#region 各種ファイルのロード

		public void loadPartsList()
		{
			// Each part XML is deleted right after it is read. The files come back on the next
			// saveParts, which writes one XML file per part on the panel.
			string[] xmlFiles = Directory.GetFiles(getPartsPath(), "*.xml");
			List<PartsPropertyBase> partsList = new List<PartsPropertyBase>();
			foreach (string filePath in xmlFiles)
			{
				partsList.Add(PropertyControl.loadXmlPartsProp(filePath));
				File.Delete(filePath);
			}
			// Sorts by descending LayerNo. WinForms puts the first child added at index 0, the top
			// of the z-order, so the part with the highest layer is drawn in front. Sort is not
			// stable, so parts with equal LayerNo have no fixed order.
			partsList.Sort(delegate(PartsPropertyBase x, PartsPropertyBase y)
			{
				// 後に描かれる部品 ⇒ LayerNoが大きい
				return y.LayerNo.CompareTo(x.LayerNo);
			});
			// パーツの生成
			for (int loadCount = 0; loadCount < partsList.Count; loadCount++)
			{
				PartsPropertyBase partsProp = partsList[loadCount];
				pnlDraw.Controls.Add(new PartsControl(partsProp, getPartsPath()));
				// Renumbers the layers into a contiguous range. For example, LayerNo values 7, 2
				// and 5 sort to 7, 5, 2, are added in that order and become 3, 2 and 1.
				partsProp.LayerNo = partsList.Count - loadCount;
				// 「ATL」は「ALT」の間違いなので、バグフィックスで「ALT」に直す
				if (partsProp is ButtonProperty && ((ButtonProperty)partsProp).Mode == "ATL")
				{
					((ButtonProperty)partsProp).Mode = "ALT";
				}
			}
		}
		#endregion

		#region パーツ作成

		/// <summary>
		/// ツールボックスから生成したパーツをページ上に作成する
		/// </summary>
		/// <param name="partsProp"></param>
		public void createNewParts(PartsPropertyBase partsProp)
		{
			// 部品が100置かれている場合は、追加できないエラーを表示して終了する
			if (pnlDraw.Controls.Count == 100)
			{
				// At 100 parts, nothing is added, selected or marked as edited.
				Util.ShowError(Properties.Resources.ExceptionMessage_NoMoreAdditions, false);
				return;
			}

			// 同じキーのパーツのインスタンスNoは1から始まる
			int instanceNo = 1;
			// Tries instance numbers 1, 2, 3 and so on among parts with the same key. A clash
			// resets the number to 0, which repeats the loop. If 1 and 2 are already taken, the
			// tries go 1, 2 and then 3, which is kept.
			do
			{
				partsProp.InstanceNo = instanceNo++;
				// 既に同じキーと同じインスタンスNoを持つパーツが存在する場合、再度やり直し
				foreach (PartsControl otherPartsCtrl in pnlDraw.Controls)
				{
					if (otherPartsCtrl.myPartsProperty.key == partsProp.key &&
						otherPartsCtrl.myPartsProperty.InstanceNo == partsProp.InstanceNo)
					{
						partsProp.InstanceNo = 0;
						break;
					}
				}
			} while (partsProp.InstanceNo == 0);

			PartsControl partsCtrl = new PartsControl(partsProp, getPartsPath());
			// Adding the control raises ControlAdded, which hooks this part's events.
			pnlDraw.Controls.Add(partsCtrl);

			// 作成したパーツは前面に表示する
			partsCtrl.BringToFront();
			// BringToFront moves the part to index 0, and its LayerNo becomes the panel count, the
			// highest value when the layers are contiguous.
			partsCtrl.myPartsProperty.LayerNo = pnlDraw.Controls.Count;

			beginTransaction();

			List<PartsControl> partsCtrlList = new List<PartsControl>();
			partsCtrlList.Add(partsCtrl);
			// Sending null first clears the property display; the one-element list then selects
			// just the new part. MouseUp and deletion use the same null-then-value pattern.
			selectParts.Invoke(null, EventArgs.Empty);
			selectParts.Invoke(partsCtrlList, EventArgs.Empty);
		}

		#endregion

		#region パーツのイベント

		/// <summary>
		/// 編集領域上にパーツが置かれ時にパーツ上のイベントに拾ってもらうためにイベントを入れる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pnlDraw_ControlAdded(object sender, ControlEventArgs e)
		{
			// The cast throws if anything other than a PartsControl is added to the panel.
			PartsControl newPartsCtrl = (PartsControl)e.Control;

			// 新規のパーツはパーツ上のイベントを受け付ける
			newPartsCtrl.selectParts += new EventHandler(partsCtrl_selectParts);
			newPartsCtrl.moveParts += new EventHandler(partsCtrl_moveParts);
			newPartsCtrl.changeParts += new EventHandler(partsCtrl_changeParts);
			newPartsCtrl.copyParts += new EventHandler(newPartsCtrl_copyParts);
			newPartsCtrl.deleteParts += new EventHandler(partsCtrl_deleteParts);
		}

		/// <summary>
		/// 部品が選択された
		/// 
		/// 選択した部品に対して、右側に部品のプロパティが表示される
		/// </summary>
		/// <param name="sender">選択された</param>
		/// <param name="e">部品選択の引数</param>
		private void partsCtrl_selectParts(Object sender, EventArgs e)
		{
			// The sender passes through unchanged, so listeners receive whatever the part sent.
			selectParts.Invoke(sender, e);
		}

		/// <summary>
		/// 部品が移動させられた（部品を移動させられるのは選択している時だけ）
		/// 
		/// 他の処理は行わない
		/// </summary>
		/// <param name="sender">移動させられた</param>
		/// <param name="e">部品移動の引数</param>
		private void partsCtrl_moveParts(Object sender, EventArgs e)
		{
			moveParts.Invoke(sender, e);
		}

		/// <summary>
		/// 部品が変更された
		/// </summary>
		/// <param name="sender">変更された</param>
		/// <param name="e">部品変更の引数</param>
		private void partsCtrl_changeParts(Object sender, EventArgs e)
		{
			changeParts.Invoke(sender, e);
		}

		/// <summary>
		/// 複製メニュー選択時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void newPartsCtrl_copyParts(Object sender, EventArgs e)
		{
			// The clone goes through createNewParts, so it gets a free instance number, comes to
			// the front, is selected and marks the page as edited.
			PartsControl orgPartsCtrl = (PartsControl)sender;
			// コピー元のプロパティからディープコピー
			PartsPropertyBase newPartsProp = orgPartsCtrl.myPartsProperty.Clone();

			// コピー元の部品を右下にずらした位置に表示(余裕がない方向は逆側にずらす)
			System.Drawing.Point offsetPoint = GlobalConstant.PARTS_COPY_POINT;
			// Shifts by the offset only if the shifted part would still end inside the panel;
			// otherwise it shifts the other way. With an offset of 10, a panel 400 wide and a part
			// at Left 350 that is 40 wide, 360 is not less than 360, so Xpos becomes 340.
			newPartsProp.Xpos = (orgPartsCtrl.Left + offsetPoint.X) < (pnlDraw.Width - orgPartsCtrl.Width) ?
					orgPartsCtrl.Left + offsetPoint.X :
						orgPartsCtrl.Left - offsetPoint.X;
			newPartsProp.Ypos = (orgPartsCtrl.Top + offsetPoint.Y) < (pnlDraw.Height - orgPartsCtrl.Height) ?
					orgPartsCtrl.Top + offsetPoint.Y :
						orgPartsCtrl.Top - offsetPoint.Y;

			// リストに格納する関係で生成した情報からパーツを作成
			createNewParts(newPartsProp);
		}

		/// <summary>
		/// 部品を削除
		/// </summary>
		/// <param name="sender">削除する部品</param>
		/// <param name="e">部品削除の引数</param>
		private void partsCtrl_deleteParts(Object sender, EventArgs e)
		{
			List<PartsControl> partsCtrlList;
			// The sender is either a list, as passed by deleteParts, or a single part control.
			if (sender is List<PartsControl>)
			{
				partsCtrlList = (List<PartsControl>)sender;
			}
			else
			{
				partsCtrlList = new List<PartsControl>();
				partsCtrlList.Add((PartsControl)sender);
			}

			foreach (PartsControl removePartsCtrl in partsCtrlList)
			{
				// Removing a control does not touch its files; saveParts later drops its XML and
				// any images no longer referenced.
				pnlDraw.Controls.Remove(removePartsCtrl);
			}

			// 削除後にプロパティパネルをクリア
			selectParts.Invoke(null, EventArgs.Empty);

			// 選択が解除されてから、削除した部品を破棄
			foreach (PartsControl removePartsCtrl in partsCtrlList)
			{
				removePartsCtrl.Dispose();
			}

			// 削除も部品の書き換えに入る
			beginTransaction();
		}

		/// <summary>
		/// 外部から部品を削除する際に使用できるよう作った部品削除メソッド
		/// </summary>
		/// <param name="partsCtrlList">削除対象の部品の一覧</param>
		public void deleteParts(List<PartsControl> partsCtrlList)
		{
			// Passes the list as the sender so that the shared handler takes its list branch.
			partsCtrl_deleteParts(partsCtrlList, EventArgs.Empty);
		}
		#endregion

		#region 保存

		/// <summary>
		/// 現在までのページ情報を保存する
		/// </summary>
		public void commit()
		{
			// ページにある部品群の保存
			saveParts();

			// 前回からの保存の間に編集が行われていたら編集日時を上書き
			if (transaction)
			{
				// DateTime.ToString uses the current culture's format. If nothing changed and
				// UpdatedDateTime is empty, CreatedDateTime stays empty as well.
				myPageProperty.UpdatedDateTime = DateTime.Now.ToString();
			}

			// ページが作成された時に保存情報に作成日時が無い場合は更新日時で埋め合わせる
			if (string.IsNullOrEmpty(myPageProperty.CreatedDateTime)) myPageProperty.CreatedDateTime = myPageProperty.UpdatedDateTime;

			// ページの情報の保存
			PropertyControl.savePagePropXml(getPageFilePath(), myPageProperty);

			// Cleared only after both files are written; the next add or delete sets it again.
			transaction = false;
		}

		/// <summary>
		/// ページにある部品情報を保存する
		/// </summary>
		public void saveParts()
		{
			// Works in two passes. First, every XML file in Parts is deleted and one XML file is
			// written per part on the panel, while the image names each part uses are collected.
			// Then every non-XML file whose name is not in that list is deleted.
			string partsPath = getPartsPath();

			// 保存済みの部品定義ファイルを一旦削除する
			foreach (string removePartsFile in Directory.GetFiles(partsPath))
			{
				if (".xml".Equals(Path.GetExtension(removePartsFile)))
				{
					File.Delete(removePartsFile);
				}
			}

			// 使用している全ての画像の配列
			List<String> useFilesPathList = new List<string>();
			// 配置されている部品を保存
			foreach (PartsControl originalPartsCtrl in pnlDraw.Controls)
			{
				PropertyControl.savePartsPropXml(Path.Combine(getPartsPath(), originalPartsCtrl.myPartsProperty.getUniqueId() + ".xml"), originalPartsCtrl.myPartsProperty);
				useFilesPathList.AddRange(originalPartsCtrl.myPartsProperty.getImagePathList());
			}

			// Adding the page background keeps its image from being removed. The comparison is by
			// bare file name, so image lists must hold names relative to Parts.
			useFilesPathList.Add(myPageProperty.BgImagePath);
			// 使用されていない画像ファイルを削除する
			foreach (string removedFilePath in Directory.GetFiles(partsPath))
			{
				if (!".xml".Equals(Path.GetExtension(removedFilePath)) &&
					!useFilesPathList.Contains(Path.GetFileName(removedFilePath)))
				{
					File.Delete(removedFilePath);
				}
			}
		}

		/// <summary>
		/// ページに展開されている部品を全て削除する
		/// </summary>
		public void delete()
		{
			// Removes only the stored files; the panel, its parts and any output in Htmls are left
			// as they are.
			Util.DeleteDirectory(getPagePath());
			File.Delete(getPageFilePath());
		}
		#endregion

		#region 矩形選択
		/// <summary>
		/// 編集領域に表示される部品でマウスが押された座標
		/// </summary>
		/// <param name="selectPoint">編集領域に表示される部品でマウスが押された座標</param>
		public void setSelectPoint(Point selectPoint)
		{
			// Creates the Graphics once and reuses it. What it draws is not persistent and is lost
			// when the panel repaints.
			if (guideRectangle == null) guideRectangle = pnlDraw.CreateGraphics();
			// A non-null selectPoint switches MouseMove and MouseUp into rectangle mode. The point
			// is compared with panel mouse coordinates, so it must be in the panel's coordinate
			// space.
			this.selectPoint = selectPoint;
		}

		/// <summary>
		/// 編集領域(Panel)でマウスが移動している
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pnlDraw_MouseMove(Object sender, MouseEventArgs e)
		{
			// selectPointが無い場合。つまり通常は処理しない
			if (selectPoint == null) return;

			// ドラッグしている長方形の左上の座標
			int stX = Math.Min(selectPoint.Value.X, e.X);
			// This normalises a drag in any direction. From a start of (50,80) with the mouse at
			// (20,100), the rectangle starts at (20,80) and is 30 wide and 20 high.
			int stY = Math.Min(selectPoint.Value.Y, e.Y);

			// ドラッグしている長方形の高さ幅
			int width = Math.Max(selectPoint.Value.X, e.X) - stX;
			int height = Math.Max(selectPoint.Value.Y, e.Y) - stY;

			// 元から存在する矩形の線が残らないようにする
			guideRectangle.Clear(this.pnlDraw.BackColor);
			// The pen uses the same contrasting colour as the panel's ForeColor and is disposed
			// after each draw.
			Pen drawPen = new Pen(Util.getCC(this.pnlDraw.BackColor));
			drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			guideRectangle.DrawRectangle(drawPen, stX, stY, width, height);
			drawPen.Dispose();

			PageProperty prop = myPageProperty;
			pnlDraw.Size = new System.Drawing.Size(prop.Width, prop.Height);
			pnlDraw.ForeColor = Util.getCC(pnlDraw.BackColor);
		}

		/// <summary>
		/// 編集領域でマウスが放された
		/// 
		/// マウスクリックでパーツが選択されたか、複数のパーツの矩形選択が選択されたか判断する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pnlDraw_MouseUp(Object sender, MouseEventArgs e)
		{
			// selectPointが無い場合。つまり通常は処理しない
			if (selectPoint == null) return;

			// ドラッグしている長方形の左上の座標
			int stX = Math.Min(selectPoint.Value.X, e.X);
			int stY = Math.Min(selectPoint.Value.Y, e.Y);

			// ドラッグしている長方形の高さ幅
			int width = Math.Max(selectPoint.Value.X, e.X) - stX;
			int height = Math.Max(selectPoint.Value.Y, e.Y) - stY;

			List<PartsControl> selectPartsCtrlList = new List<PartsControl>();
			// A part is selected only if it lies wholly inside the rectangle. For the rectangle at
			// (20,80), 30 by 20, a part at (25,85) that is 20 wide and 10 high ends at 45 and 95
			// and is selected; if it were 30 wide it would end at 55 and would not be.
			foreach (PartsControl selectPartsCtrl in pnlDraw.Controls)
			{
				if ((stX <= selectPartsCtrl.Left) && (selectPartsCtrl.Left + selectPartsCtrl.Width <= stX + width) &&
					(stY <= selectPartsCtrl.Top) && (selectPartsCtrl.Top + selectPartsCtrl.Height <= stY + height))
				{
					selectPartsCtrlList.Add(selectPartsCtrl);
				}
			}
			// 部品が選択出来なかった時はnullを送って、ProperyPanelを初期化させる
			selectParts.Invoke(null, EventArgs.Empty);
			// An empty list is still sent when nothing lies inside the rectangle.
			selectParts.Invoke(selectPartsCtrlList, EventArgs.Empty);

			// 最後に矩形描画と処理の終了を行い,ここまで一連の矩形表示の処理を終える
			guideRectangle.Clear(this.pnlDraw.BackColor);
			selectPoint = null;
			// Leaving rectangle mode and refreshing restores the background covered by the guide
			// drawing.
			refreshPage();
		}
		#endregion

		#region HTMLファイル(javascript)を生成する

		/// <summary>
		/// 編集ページからHTMLとjavascriptを生成する
		/// </summary>
		/// <param name="isPreview">プレビュワーフラグ</param>
		public void saveHtml( bool isPreview = false )
		{
			// Both files go into the Htmls folder. File.CreateText does not create folders, so
			// that folder must already exist.
			createHtml();
			createJavaScript(isPreview);
		}

		/// <summary>
		/// HTML部の生成
		/// 
		/// 例：
		/// <!DOCTYPE html>
		/// <html>
		/// <head>
		///     <meta charset="UTF-8">
		///     <meta http-equiv="X-UA-Compatible" content="IE=edge">
		///     <title>page name</title>
		/// </head>
		/// <body>
		///     css/javascript
		///     PageControl、PartsControlで生成した部品
		/// </body>
		/// </html>
		/// </summary>
		private void createHtml()
		{
			PageProperty prop = myPageProperty;
			using (StreamWriter htmlWriter = File.CreateText(Path.Combine(getHtmlPath(), prop.PageId + ".html")))
			{
				// A fixed LF line ending makes the output the same on every platform.
				htmlWriter.NewLine = "\n";

				htmlWriter.WriteLine("<!DOCTYPE html>");
				htmlWriter.WriteLine("<html>");
				htmlWriter.WriteLine("<head>");
				htmlWriter.WriteLine("<meta charset=\"UTF-8\">");
				htmlWriter.WriteLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\">");
				// Encoding the page name makes markup characters in it show as text.
				htmlWriter.WriteLine("<title>{0}</title>", HttpUtility.HtmlEncode(prop.PageName));

				// スタイルシート
				foreach (string filePath in GlobalConstant.CONF_CSS_FILS)
				{
					// Only the file name of each configured stylesheet is used, so the files are
					// expected to sit in the same Htmls folder.
					htmlWriter.WriteLine("<link rel=\"stylesheet\" href=\"./{0}\">", HttpUtility.HtmlEncode(System.IO.Path.GetFileName(filePath)));
				}

				htmlWriter.WriteLine("</head>");
				htmlWriter.WriteLine("<body>");

				string mainStyle = string.Empty;
				mainStyle += string.Format("width: {0}px; ", prop.Width);
				mainStyle += string.Format("height: {0}px; ", prop.Height);
				if (!string.IsNullOrEmpty(prop.BgImagePath))
				{
					// Util.IsUserSelectedImage decides the source: a user-imported image is
					// referenced by BgImagePath, and any other by BgImage.
					string src = Util.IsUserSelectedImage(prop.BgImagePath) ?
						prop.BgImagePath :
						prop.BgImage;
					mainStyle += string.Format("background-image: url('./{0}'); ", HttpUtility.HtmlEncode(src));
					// Only "stretch" adds a CSS rule; for every other BgRepeat value the browser's
					// default background repeat applies.
					if ("stretch".Equals(prop.BgRepeat))
					{
						mainStyle += "background-size: 100% 100%; ";
					}
				}
				mainStyle += string.Format("background-color: rgb({0},{1},{2}); ", prop.BgR, prop.BgG, prop.BgB);
				htmlWriter.WriteLine("<div class=\"main_pane\" style=\"" + mainStyle + "\">");

				// このページの背景画像をコピー
				copyImageToHtmlPath(prop.BgImagePath);

				// PartsControlの有するhtmlタグの出力
				for (int index = pnlDraw.Controls.Count - 1; 0 <= index; index--)
				{
					// Runs from the back of the z-order (the highest index) to the front (index
					// 0), so the frontmost part is written last in the HTML.
					PartsControl partsCtrl = (PartsControl)pnlDraw.Controls[index];
					htmlWriter.WriteLine(partsCtrl.myPartsProperty.getHtmlString());
					// このパーツで必要なファイルのコピー
					foreach (string filePath in partsCtrl.myPartsProperty.getImagePathList())
					{
						copyImageToHtmlPath(filePath);
					}
				}

				htmlWriter.WriteLine("</div>");

				// This form markup is the same for every page; only the cancel label comes from
				// resources.
				htmlWriter.WriteLine("<form id=\"message\">");
				htmlWriter.WriteLine("<a href=\"#\" class=\"close\">×</a>");
				htmlWriter.WriteLine("<div class=\"number\"><input type=\"number\" name=\"number\"></div>");
				htmlWriter.WriteLine("<p class=\"text\"></p>");
				htmlWriter.WriteLine("<span class=\"time\"></span>");
				htmlWriter.WriteLine("<div class=\"button\">");
				htmlWriter.WriteLine("<button type=\"submit\" class=\"ok\">OK</button>");
				htmlWriter.WriteLine("<button type=\"button\" class=\"cancel\">" + Properties.Resources.HtmlMessage_CancelButton + "</button>");
				htmlWriter.WriteLine("</div>");
				htmlWriter.WriteLine("</form>");

				// jsファイルの出力
				foreach (string filePath in GlobalConstant.CONF_JS_FILS)
				{
					// The configured scripts come before the page script, which needs jQuery to be
					// defined when it runs.
					htmlWriter.WriteLine("<script src=\"./{0}\"></script>", HttpUtility.HtmlEncode(System.IO.Path.GetFileName(filePath)));
				}

				// ページごとのjavascript
				htmlWriter.WriteLine("<script src=\"./{0}.js\"></script>", HttpUtility.HtmlEncode(prop.PageId));

				htmlWriter.WriteLine("</body>");
				htmlWriter.WriteLine("</html>");
			}
		}

		/// <summary>
		/// ページごとにデータを受け取る内容のコーディング
		/// </summary>
		/// <param name="isPreview">プレビュワーフラグ</param>
		private void createJavaScript(bool isPreview)
		{
			PageProperty prop = myPageProperty;
			// The whole script sits in a jQuery ready handler. getAllData builds a promise chain
			// that starts when the deferred resolves: each JSON file is fetched in turn and its
			// data is broadcast as a window event, and then the next run is scheduled. With two
			// files and an Interval of 5000, it fetches A, then B, then waits 5000 ms and starts
			// over.
			using (StreamWriter jsWriter = File.CreateText(Path.Combine(getHtmlPath(), prop.PageId + ".js")))
			{
				jsWriter.NewLine = "\n";
				jsWriter.WriteLine("jQuery(function($){");
				if (GlobalConstant.DEV_TYPE == PRJ_DEV_TYPE.PRJ_DEV_TYPE_G)
				{
					jsWriter.WriteLine("  var dl30_dev_id = 2;");
				}
				else
				{
					jsWriter.WriteLine("  var dl30_dev_id = 1;");
				}
				jsWriter.WriteLine("  var targetId;");
				jsWriter.WriteLine("  var BtnSelecter = null;");
				jsWriter.WriteLine("  var getAllData = function(){");
				jsWriter.WriteLine("    var defer = $.Deferred();");
				jsWriter.WriteLine("    var promise = defer.promise();");
				// プレビュワーでのページプレビュー時はファイルは存在しないため
				if (!isPreview)
				{
					jsWriter.WriteLine("    var filter;");
					foreach (CodeName jsonInfo in GlobalConstant.JSON_LIST())
					{
						jsWriter.WriteLine("    filter = function(){");
						jsWriter.WriteLine("      return $.getJSON('"+jsonInfo.Name+"', function(data){");
						jsWriter.WriteLine("        $(window).trigger('onReadData_"+jsonInfo.Code+"', data);");
						jsWriter.WriteLine("      }).fail(function(){");
						jsWriter.WriteLine("        console.log('" + String.Format(Properties.Resources.JavascriptMsg_FailedGetData, jsonInfo.Name) + "');");
						jsWriter.WriteLine("      });");
						jsWriter.WriteLine("    };");
						// Passing the filter as both the success and failure callback keeps the
						// chain going when a fetch fails.
						jsWriter.WriteLine("    promise = promise.then(filter, filter);");
					}
				}
				// ページの更新間隔
				if (prop.Interval > 0)
				{
					jsWriter.WriteLine("    var interval = function(){");
					jsWriter.WriteLine("      setTimeout(getAllData, {0});", prop.Interval);
					jsWriter.WriteLine("    };");
					jsWriter.WriteLine("    promise = promise.then(interval, interval);");
				}
				jsWriter.WriteLine("    defer.resolve();");
				jsWriter.WriteLine("  };");
				jsWriter.WriteLine("  $(window).on('onWriteData', function(e, chType, chNo, chValue){");
				// プレビュワーでのページプレビュー時はファイルは存在しないため
				if (!isPreview)
				{
					// In preview the onWriteData event is still handled, but nothing is output.
					jsWriter.WriteLine("    OutputData(chType, chNo, chValue);");
				}
				jsWriter.WriteLine("  });");
				// Pointer Eventsの場合.文書のどこかでボタンを押し離しした時に、ボタンを離し忘れた判定を行う
				jsWriter.WriteLine("  if( (window.PointerEvent) || (window.navigator.pointerEnabled) ){");
				jsWriter.WriteLine("    $(document).on('pointerup', function(){");
				jsWriter.WriteLine("      targetId = null;");
				jsWriter.WriteLine("    });");
				jsWriter.WriteLine("  }");
				// メニューの表示禁止
				jsWriter.WriteLine("  $(document).on('contextmenu', function(e) {return false;});");
				//PartsControlの有するjavaScriptを出力
				for (int inedx = pnlDraw.Controls.Count - 1; 0 <= inedx; inedx--)
				{
					PartsControl partsCtrl = (PartsControl)pnlDraw.Controls[inedx];
					string str = partsCtrl.myPartsProperty.getJsString();
					if (!string.IsNullOrEmpty(str))
					{
						jsWriter.WriteLine("  (function(){");
						// Re-indents multi-line part scripts for LF output: "a();\r\nb();" on
						// Windows becomes "a();\n    b();" after the leading four spaces.
						jsWriter.WriteLine("    " + str.Replace(Environment.NewLine, jsWriter.NewLine + "    ").Trim());
						if (isPreview)
						{
							// ライブラリのテスト用サンプルを用意
							jsWriter.WriteLine("    $(window).on('onLoad', function(){");
							if (partsCtrl.myPartsProperty is HeaderDispProperty)
							{
								HeaderDispProperty dispProp = (HeaderDispProperty)partsCtrl.myPartsProperty;
								// "'" が使われている場合、JavaScriptで引数不正でエラーとなるので、エスケープ
								jsWriter.WriteLine("      setProp(" + HttpUtility.JavaScriptStringEncode(dispProp.HeaderKey + "_sample",true) + ");");
							}
							if (partsCtrl.myPartsProperty is RegionDispProperty)
							{
								RegionDispProperty dispProp = (RegionDispProperty)partsCtrl.myPartsProperty;
								// The channel type picks the sample identifier: "ch_status" or
								// "ch_area" followed by the channel number. Other types produce no
								// sample call.
								switch (dispProp.GetValTypCh.Type)
								{
									case "DI":
									case "MD":
									case "DO":
									case "GDO":
										jsWriter.WriteLine("      setProp('ch_status" + dispProp.GetValTypCh.ChNo + "');");
										break;
									case "AI":
									case "PI":
									case "MA":
										jsWriter.WriteLine("      setProp('ch_area" + dispProp.GetValTypCh.ChNo + "');");
										break;
								}
							}
							if (partsCtrl.myPartsProperty is GaugeProperty)
							{
								GaugeProperty dispProp = (GaugeProperty)partsCtrl.myPartsProperty;
								// Passes the channel number minus one, so channel 3 gives
								// setProp(2).
								jsWriter.WriteLine("    setProp(" + (dispProp.GetValTypCh.ChNo - 1) + ");");
							}
							jsWriter.WriteLine("    });");
						}
						jsWriter.WriteLine("  })();");
					}
				}
				// Raising onLoad before the first getAllData lets the preview sample handlers run
				// before any data arrives.
				jsWriter.WriteLine("  window.onload = function(){");
				jsWriter.WriteLine("    $(window).trigger('onLoad');");
				jsWriter.WriteLine("    getAllData();");
				jsWriter.WriteLine("  };");
				jsWriter.WriteLine("});");
			}
		}
		#endregion

		#region 画像ファイルを移動させるメソッド

		/// <summary>
		/// HTMLが出力されるパスに、指定されたファイルをコピーする
		/// </summary>
		/// <param name="file">コピーしたいファイル</param>
		private void copyImageToHtmlPath(string file)
		{
			// パーツから画像が指定されたファイルではない時、コピーを行わない
			if (string.IsNullOrEmpty(file)) return;

			string srcPath, dstPath;
			// A user-imported name is relative to the Parts folder and keeps that name in Htmls.
			// Any other path is used as given and copied under its bare file name.
			if (DlDesigner.Lib.Util.IsUserSelectedImage(file))
			{
				// ユーザがファイルを選択してインポートしたファイル名の場合、編集時にデータを格納するパスにファイルがある
				srcPath = Path.Combine(getPartsPath(), file);
				dstPath = Path.Combine(this.workPath, "Htmls", file);
			}
			else
			{
				// システムが持つ画像を参照している場合、編集時にデータを格納するパスにファイルがない
				srcPath = file;
				dstPath = Path.Combine(this.workPath, "Htmls", Path.GetFileName(file));
			}
			// 未出力状態かつ、存在するファイル場合、画像をコピー
			if (File.Exists(srcPath) && !File.Exists(dstPath))
			{
				// A missing source file is skipped, and a file that already exists in Htmls under
				// that name is left unchanged.
				File.Copy(srcPath, dstPath);
			}
		}
		#endregion
	}
}
