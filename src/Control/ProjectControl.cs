/*
 * Keeps a working copy of a project in a uniquely named temporary folder, lets editors change it
 * there, and copies chosen subfolders back to the project folder on save. The constructor seeds
 * the work folder from the project folder and Dispose removes it; commit, saveHtml and saveRomFile
 * each replace a project subfolder through deleteDirectory, which backs the old folder up and
 * restores it if the swap fails. Packing runs in a fixed order: initializeRomFile empties the work
 * RomFiles folder, createRomFile builds user_romfile.dir and user_romfile.dat there, saveRomFile
 * copies them to the project, and sendRomFile sends the saved pair on a worker thread behind a
 * progress dialog. Because createRomFile reads the project copy of Htmls, saveHtml must run before
 * it for work-folder edits to be packed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using DlDesigner.Lib;
using DlDesigner.Views;
using System.Windows.Forms;

namespace DlDesigner.Control
{
    /// <summary>
    /// プロジェクトデータを処理する
    /// </summary>
    public class ProjectControl : UserControl
    {
        /// <summary>
        /// ROMFILE HEADER構造体
        /// </summary>
        public struct ROMFILE_HEADER
        {
            /// <summary>
            /// One directory record exactly as createRomFile writes it: the name field, six 2-byte
            /// time parts, a 4-byte offset, a 4-byte length and three 4-byte words, which with a
            /// 32-byte name totals 64 bytes. Time is a plain field rather than a property, which is
            /// what lets createRomFile assign heaDir.Time.Year and its siblings in place on a local
            /// struct.
            /// </summary>
            private byte[] filename;
            /// <summary>
            /// ファイル名(ファイル名の右埋めは0×00)
            /// </summary>
            public byte[] Filename
            {
                get { return this.filename; }
                set { this.filename = value;  }
            }

            /// <summary>
            /// 時刻情報 
            /// </summary>
            public TIME Time;

            /// <summary>
            /// Position of the file's bytes within the data file before its 16-byte checksum header
            /// is prepended, that is, the summed lengths of all files written ahead of it.
            /// </summary>
            private uint offset;
            /// <summary>
            /// データファイル上のオフセットアドレス 
            /// </summary>
            public uint Offset
            {
                get { return this.offset; }
                set { this.offset = value; }
            }

            private uint len;
            /// <summary>
            /// ファイルサイズ 
            /// </summary>
            public uint Len
            {
                get { return this.len; }
                set { this.len = value; }
            }

            /// <summary>
            /// createRomFile fills this with three zero words and writes them after Len.
            /// </summary>
            private uint[] dummy;
            /// <summary>
            /// ダミー 
            /// </summary>
            public uint[] Dummy
            {
                get { return this.dummy; }
                set { this.dummy = value; }
            }
        };

        /// <summary>
        /// TIME構造体
        /// </summary>
        public struct TIME
        {
            /// <summary>
            /// 年
            /// </summary>
            public ushort Year { get; set; }    
            /// <summary>
            /// 月
            /// </summary>
            public ushort Mon { get; set; } 
            /// <summary>
            /// 日
            /// </summary>
            public ushort Day { get; set; }  
            /// <summary>
            /// 時
            /// </summary>
            public ushort Hour { get; set; } 
            /// <summary>
            /// 分
            /// </summary>
            public ushort Min { get; set; }  
            /// <summary>
            /// 秒
            /// </summary>
            public ushort Sec { get; set; }  
        };

        /// <summary>
        /// プロジェクトデータ
        /// </summary>
        public DlDesigner.Model.ProjectProperty2 myProjectProperty { get; private set; }

        /// <summary>
        /// ワークフォルダ
        /// １つのプロジェクトを開いている間は変更されない
        /// </summary>
        public string workPath { get; private set; }

        /// <summary>
        /// トランザクション有効、保存で無効
        /// </summary>
        public bool transaction{ get; private set; }

        /// <summary>
        /// トランザクション有効に(保存するまで保存しない)
        /// </summary>
        public void beginTransaction()
        {
            // Only commit clears the flag again, and nothing in this class reads it, so callers
            // decide what it blocks.
            transaction = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pjProp">プロジェクト設定データ</param>
        public ProjectControl(DlDesigner.Model.ProjectProperty2 pjProp)
        {
            // プロジェクトを登録
            this.myProjectProperty = pjProp;

            // 作業ディレクトリを作成（名前のかぶらないフォルダ名を作る）
            do
            {
                // GetRandomFileName creates nothing on disk, so the loop draws again until neither
                // a folder nor a file of that name exists; deleteDirectory picks its backup folder
                // the same way.
                workPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            } while (Directory.Exists(workPath) || File.Exists(workPath));

            // プロジェクトデータを一度ワークにコピーして不具合を防ぐ
            if (Directory.Exists(pjProp.ProjectPath))
            {
                // プロジェクトフォルダがあれば、そこからコピーする。
                Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(pjProp.ProjectPath, workPath);
            }
            else
            {
                // ワークフォルダが無い場合は作成
                Directory.CreateDirectory(workPath);
            }

            // htxmlフォルダが無い場合は作成
            string destPath = Path.Combine(workPath, "Htxml");
            // Made even for a new project so that commit finds a work Htxml folder to copy from
            // when the project had none.
            if (!Directory.Exists(destPath))
            {
                Directory.CreateDirectory(destPath);
            }
        }
        
        /// <summary>
        /// ワークフォルダを削除する
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // ワークディレクトリを削除する
            if (Directory.Exists(this.workPath))
            {
                // A failure here only leaves the temporary copy behind; base disposal below still
                // runs.
                try
                {
                    Util.DeleteDirectory(this.workPath);
                }
                catch
                {
                    // ここで失敗しても、ほとんど影響はないので、無視します。
                }
            }
            base.Dispose(disposing);
        }
        
        //------------------------------------------------------------
        // プロジェクトを保存する
        // 
        //------------------------------------------------------------
        
        /// <summary>
        /// プロジェクトファイル名を取得する
        /// </summary>
        /// <returns>プロジェクトファイル名</returns>
        private string getProjectFileName()
        {
            // The same name is used in the work folder and in the project folder; because it
            // depends on ProjectId, change removes the work copy under the old id before switching
            // properties.
            return this.myProjectProperty.ProjectId + ".dlpj";
        }
        
        /// <summary>
        /// 編集対象を変更する
        /// </summary>
        /// <param name="pjProp">変更先の編集対象</param>
        public void change(DlDesigner.Model.ProjectProperty2 pjProp)
        {
            // 保存してないデータがあれば破棄する
            if (this.myProjectProperty.ProjectId != pjProp.ProjectId)
            {
                // Runs before myProjectProperty is replaced so getProjectFileName still yields the
                // old id's name; when the id is unchanged the work copy is kept. File.Delete does
                // not throw for a missing file, but does throw if the work folder itself is gone.
                File.Delete(Path.Combine(this.workPath, this.getProjectFileName()));
            }

            // プロジェクト構成データを変更する
            this.myProjectProperty = pjProp;
        }
        
        /// <summary>
        /// プロジェクトを保存する
        /// </summary>
        public void commit()
        {
            string destPath;

            // ワークディレクトリに保存した内容を元フォルダーに保存する
            destPath = Path.Combine(this.myProjectProperty.ProjectPath, "Htxml");
            // deleteDirectory removes the old project Htxml with a backup, so the copy below lands
            // in an empty place instead of merging with stale files, and a failed delete leaves
            // the old folder restored.
            this.deleteDirectory(destPath);
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(Path.Combine(this.workPath, "Htxml"), destPath);

            // プロジェクトファイルの保存日付を修正する
            this.myProjectProperty.UpdatedDateTime = System.DateTime.Now.ToString();
            // プロジェクトファイルの作成日付を修正する
            if (String.IsNullOrEmpty(this.myProjectProperty.CreatedDateTime))
            {
                // Only a project saved for the first time gets a creation stamp, equal to this
                // save's time as formatted by the current culture's DateTime.ToString.
                this.myProjectProperty.CreatedDateTime = this.myProjectProperty.UpdatedDateTime;
            }
            // The project file is written straight into the project folder, not the work folder,
            // and the history globals are updated only after it succeeds.
            PropertyControl.saveProjectPropXml(Path.Combine(this.myProjectProperty.ProjectPath, this.getProjectFileName()), this.myProjectProperty);
            this.saveProjectHistory();

            // Cleared only after every save step above succeeded; if any of them throws, the
            // transaction stays open.
            this.transaction = false;
        }
        
        /// <summary>
        /// プロジェクト履歴を保存する
        /// </summary>
        public void saveProjectHistory()
        {
            // 開いているプロジェクトを記録する
            DlDesigner.Model.ProjectProperty2 pjProp = this.myProjectProperty;
            // Records the saved project file and the folder containing the project folder; e.g.
            // ProjectPath D:\work\demo with ProjectId p1 gives LAST_PROJECT D:\work\demo\p1.dlpj
            // and PJ_BASE_DIR D:\work.
            GlobalConstant.LAST_PROJECT = Path.Combine(pjProp.ProjectPath, this.getProjectFileName());
            GlobalConstant.PJ_BASE_DIR = Path.GetDirectoryName(pjProp.ProjectPath);
        }

        //------------------------------------------------------------
        // リソース変換
        // 
        //------------------------------------------------------------
        
        /// <summary>
        /// ホームページリソースを初期化する
        /// </summary>
        public void initializeHtml()
        {
            // htmlsフォルダの初期化
            string destPath = Path.Combine(this.workPath, "Htmls");
            // Rebuilt from scratch on each call, so previously generated HTML in the work folder
            // is discarded.
            if (Directory.Exists(destPath))
            {
                Util.DeleteDirectory(destPath);
            }
            Directory.CreateDirectory(destPath);

            // htmlsフォルダに共通のファイルを登録
            foreach (string fil in GlobalConstant.CONF_CSS_FILS)
            {
                // The destination is freshly created and File.Copy does not overwrite, so two
                // configured entries with the same file name throw here; only the file name part
                // is kept, flattening any subfolders in the configured paths.
                File.Copy(Path.Combine(GlobalConstant.CONF_DIR, fil), Path.Combine(destPath, Path.GetFileName(fil)));
            }
            foreach (string fil in GlobalConstant.CONF_JS_FILS)
            {
                File.Copy(Path.Combine(GlobalConstant.CONF_DIR, fil), Path.Combine(destPath, Path.GetFileName(fil)));
            }

            // 言語別メッセージ設定の最後にプロジェクト固有メッセージを設定する
            using (StreamWriter sw = File.AppendText(Path.Combine(destPath, Path.GetFileName("common.js"))))
            {
                // AppendText creates common.js if no configured file supplied it; the appended
                // line defines xml_cmd_time_out from the localized resource after whatever the
                // copied file already holds.
                sw.WriteLine(String.Format("\r\n/* comment(xml_cmd) */\r\nvar xml_cmd_time_out = '{0}';\r\n", DlDesigner.Properties.Resources.JavascriptMsg_XmlCmdTimeOut));
            }
        }
        
        /// <summary>
        /// ホームページリソースを保存する
        /// </summary>
        public void saveHtml()
        {
            // Same replace-through-backup as commit, but for generated HTML; createRomFile reads
            // this project copy.
            string destPath = Path.Combine(this.myProjectProperty.ProjectPath, "Htmls");
            this.deleteDirectory(destPath);
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(Path.Combine(this.workPath, "Htmls"), destPath);
        }

        /// <summary>
        /// バックアップを取って、ディレクトリを削除する
        /// </summary>
        /// <param name="dirPath">削除するディレクトリ</param>
        private void deleteDirectory(string dirPath)
        {
            // A missing folder has nothing to back up or delete, so the call does nothing.
            if (Directory.Exists(dirPath))
            {
                string backPath;
                do
                {
                    backPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                } while (Directory.Exists(backPath) || File.Exists(backPath));
                // If copying or deleting fails, a partial delete is undone by copying the backup
                // back with overwrite and the original exception is rethrown; if that restore also
                // fails, backPath is cleared so the finally block keeps the backup on disk.
                try
                {
                    // ディレクトリごとコピーを保存する
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(dirPath, backPath);

                    // ディレクトリを、丸ごと削除する。
                    Util.DeleteDirectory(dirPath);
                }
                catch
                {
                    // 例外を発生させた場合は、バックアップを復帰して、
                    if (Directory.Exists(backPath))
                    {
                        try
                        {
                            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(backPath, dirPath, true);
                        }
                        catch
                        {
                            // 復帰できない場合は、バックアップを残す。
                            backPath = null;
                        }
                    }
                    // 再度例外を投げる
                    throw;
                }
                finally
                {
                    // This runs on success and on failure, so the backup outlives this call only
                    // when it could not be restored.
                    if (backPath != null)
                    {
                        // If the backup copy itself failed partway, whatever reached the backup
                        // folder is removed here too.
                        Util.DeleteDirectory(backPath);
                    }
                }
            }
        }

        /// <summary>
        /// romfile用リソースを初期化する
        /// </summary>
        public void initializeRomFile()
        {
            // romfilesフォルダの初期化
            string destPath = Path.Combine(this.workPath, "RomFiles");
            // Emptied on each call so createRomFile writes into a clean folder; createRomFile
            // opens its output files here and needs this folder to exist.
            if (Directory.Exists(destPath))
            {
                Util.DeleteDirectory(destPath);
            }
            Directory.CreateDirectory(destPath);
        }

        /// <summary>
        /// romfileを保存する
        /// </summary>
        public void saveRomFile()
        {
            // Copies the generated pair into the project folder, where sendRomFile looks for them.
            string destPath = Path.Combine(this.myProjectProperty.ProjectPath, "RomFiles");
            this.deleteDirectory(destPath);
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(Path.Combine(this.workPath, "RomFiles"), destPath);
        }

        /// <summary>
        /// 開いているプロジェクトのHtmlリソースをromfileに変換する
        /// </summary>
        public void createRomFile()
        {
            // Input is the project's Htmls folder, not the work copy.
            DirectoryInfo htmlDir = new DirectoryInfo(Path.Combine(this.myProjectProperty.ProjectPath, "Htmls"));
            if (!htmlDir.Exists)
            {
                throw new IOException(Properties.Resources.ExceptionMessage_NotFoundHtmlsFolder);
            }
            // GetFiles lists only files directly in Htmls, so subfolders are neither counted nor
            // packed; between 1 and 1024 files are accepted.
            if (htmlDir.GetFiles().Length == 0)
            {
                throw new IOException(Properties.Resources.ExceptionMessage_NotFoundFilesInHtmlsFolder);
            }
            if (htmlDir.GetFiles().Length > 1024)
            {
                throw new IOException(Properties.Resources.ExceptionMessage_NumberOfFilesOver1024);
            }

            // Running total of bytes written to the data file, used as the next file's offset.
            long offset = 0;
            string userRomfileDirPath = Path.Combine(this.workPath, "RomFiles", "user_romfile.dir");
            // The dir stream stays open through the loop and the closing record, and is summed
            // only after this block closes it.
            using (FileStream fsDir = new FileStream(userRomfileDirPath, FileMode.Create))
            {
                using (BinaryWriter bwDir = new BinaryWriter(fsDir))
                {
                    string userRomfileDatPath = Path.Combine(this.workPath, "RomFiles", "user_romfile.dat");
                    using (FileStream fsDat = new FileStream(userRomfileDatPath, FileMode.Create))
                    {
                        using (BinaryWriter bwDat = new BinaryWriter(fsDat))
                        {
                            foreach (FileInfo file in htmlDir.GetFiles())
                            {
                                // A name whose Shift_JIS byte count differs from its character
                                // count contains a character taking more than one byte, so only
                                // single-byte names pass; e.g. "index.html" gives 10 bytes for 10
                                // characters.
                                if (Encoding.GetEncoding("Shift_JIS").GetByteCount(file.Name) != file.Name.Length)
                                {
                                    throw new IOException(Properties.Resources.ExceptionMessage_ContainsFullWidthChars + Environment.NewLine + file.Name);
                                }
                                // At most 24 bytes, so with the leading slash the 32-character
                                // padded name keeps at least seven trailing NULs.
                                if (Encoding.GetEncoding("Shift_JIS").GetByteCount(file.Name) > 24)
                                {
                                    throw new IOException(String.Format(Properties.Resources.ExceptionMessage_ContainsHalfWidthCharsOverMax, 24) + Environment.NewLine + file.Name);
                                }
                                // getSizeMaxFile is 1048576 bytes, and the message is given 1 to
                                // match that as one mebibyte.
                                if (file.Length > getSizeMaxFile())
                                {
                                    throw new IOException(String.Format(Properties.Resources.ExceptionMessage_FileSizeOver, 1L) + Environment.NewLine + file.Name);
                                }

                                // dirファイルの作成
                                ROMFILE_HEADER heaDir;
                                heaDir = new ROMFILE_HEADER();

                                // The stored time is the UTC last-write time.
                                DateTime modifiedUtcTime = file.LastWriteTimeUtc;
                                // The stored name gets a leading slash and NUL padding to 32
                                // characters; e.g. "a.htm" becomes "/a.htm" followed by 26 NULs.
                                string setFileNmae = ("/" + file.Name).PadRight(32, '\0');
                                heaDir.Filename = new byte[32];
                                heaDir.Filename = Util.getBytes(setFileNmae);
                                // Every date and time component fits in a ushort, so these casts
                                // lose nothing.
                                heaDir.Time.Year = (ushort)modifiedUtcTime.Year;
                                heaDir.Time.Mon = (ushort)modifiedUtcTime.Month;
                                heaDir.Time.Day = (ushort)modifiedUtcTime.Day;
                                heaDir.Time.Hour = (ushort)modifiedUtcTime.Hour;
                                heaDir.Time.Min = (ushort)modifiedUtcTime.Minute;
                                heaDir.Time.Sec = (ushort)modifiedUtcTime.Second;
                                // Files of 100 and 250 bytes get offsets 0 and 100, and a third
                                // file would get 350.
                                heaDir.Offset = (uint)offset;
                                heaDir.Len = (uint)file.Length;
                                heaDir.Dummy = new uint[3];

                                // Fields go out in record order; BinaryWriter writes multi-byte
                                // values little-endian.
                                bwDir.Write(heaDir.Filename);
                                bwDir.Write(heaDir.Time.Year);
                                bwDir.Write(heaDir.Time.Mon);
                                bwDir.Write(heaDir.Time.Day);
                                bwDir.Write(heaDir.Time.Hour);
                                bwDir.Write(heaDir.Time.Min);
                                bwDir.Write(heaDir.Time.Sec);
                                bwDir.Write(heaDir.Offset);
                                bwDir.Write(heaDir.Len);
                                bwDir.Write(heaDir.Dummy[0]);
                                bwDir.Write(heaDir.Dummy[1]);
                                bwDir.Write(heaDir.Dummy[2]);

                                // datファイルの作成
                                using (FileStream fsFile = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
                                {
                                    // Each file is at most 1048576 bytes by this point, so the int
                                    // cast fits; contents are appended with no separator, which is
                                    // why offset and length alone locate each file.
                                    int flen = (int)fsFile.Length;
                                    byte[] values = new byte[flen];
                                    fsFile.Read(values, 0, flen);
                                    bwDat.Write(values, 0, flen);
                                }

                                // Advanced after writing, so the value checked next is the end of
                                // the data written so far.
                                offset += file.Length;
                                // The total data plus the 16-byte header added later must not
                                // exceed DAT_MAX_LEN, the limit checked at send. A file that pushes
                                // it over has already been written before this throws.
                                if (offset + 16L > DAT_MAX_LEN)
                                {
                                    throw new IOException(Properties.Resources.ExceptionMessage_MargedFileSizeOverMax);
                                }
                            }
                        }
                    }

                    // user_romfile.datのハッシュを作成
                    // user_romfile.datファイルの前にハッシュ情報を追加したバイナリを作成
                    this.addHeaderSum(userRomfileDatPath);

                    // ヘッダー部
                    ROMFILE_HEADER head;
                    // After the data file is closed and summed, a final record with a NUL-padded
                    // name and zero time, offset and length ends the directory list.
                    head = new ROMFILE_HEADER();
                    head.Filename = Util.getBytes(string.Empty.PadRight(32, '\0'));
                    head.Dummy = new uint[3];

                    //ヘッダー部の書き込み
                    bwDir.Write(head.Filename);
                    bwDir.Write(head.Time.Year);
                    bwDir.Write(head.Time.Mon);
                    bwDir.Write(head.Time.Day);
                    bwDir.Write(head.Time.Hour);
                    bwDir.Write(head.Time.Min);
                    bwDir.Write(head.Time.Sec);
                    bwDir.Write(head.Offset);
                    bwDir.Write(head.Len);
                    bwDir.Write(head.Dummy[0]);
                    bwDir.Write(head.Dummy[1]);
                    bwDir.Write(head.Dummy[2]);
                }
            }
            // user_romfile.dirのハッシュを作成
            // user_romfile.dirファイルの前にハッシュ情報を追加したバイナリを作成
            this.addHeaderSum(userRomfileDirPath);
        }

        /// <summary>
        /// romfileの最大値を取得する
        /// </summary>
        /// <returns></returns>
        public static long getSizeMaxFile()
        {
            // One mebibyte per packed file.
            return 1048576L;
        }

        /// <summary>
        /// dirファイルの最大サイズ（128KB）
        /// </summary>
        private const long DIR_MAX_LEN = 131072L;

        /// <summary>
        /// datファイルの最大サイズ（4MBからdirファイル分を除く）
        /// </summary>
        private const long DAT_MAX_LEN = 4194304L - DIR_MAX_LEN;

        /// <summary>
        /// 16バイトのヘッダーを追加して、ハッシュ情報を書き込む
        /// </summary>
        /// <param name="filePath">user_romfile.(dat or dir)ファイルパス</param>
        private void addHeaderSum(string filePath)
        {
            // bufの先頭16バイトに、ヘッダー情報を追加
            byte[] buf;
            // The file is read whole and rewritten, so it must fit in memory and in an int length;
            // this stream is closed before the rewrite below opens the same path.
            using (FileStream sr = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                // サイズに合わせた配列を取得する
                int fileSize = (int)sr.Length;

                // ROM書き込みの都合上、４バイト入力単位にしている。
                buf = new byte[16 + fileSize + ((4 - (fileSize % 4)) % 4)];

                // Payload starts at byte 16 and the buffer is rounded up to a multiple of 4 with
                // zero bytes; e.g. 10 bytes of data give 2 pad bytes and a 28-byte buffer, while
                // 12 bytes give none.
                sr.Read(buf, 16, fileSize);
            }

            // 識別子を設定する
            Util.getBytes("ZZZZ").CopyTo(buf, 0);

            // ファイルサイズを変換する
            BitConverter.GetBytes(buf.Length - 16).CopyTo(buf, 4);

            // ハッシュ値を計算する
            long hash = 0;
            // Bytes 4-7 hold the padded payload length, e.g. 12 for 10 data bytes; the sum covers
            // only the payload, read as signed 32-bit words in machine byte order, e.g. words 5
            // and -2 sum to 3.
            for (int i = 16; i < buf.Length; i += 4)
            {
                // Summed in a long so many words cannot overflow before the low 32 bits are taken.
                hash += BitConverter.ToInt32(buf, i);
            }

            // 下から32bit分のみ取り出して設定する
            BitConverter.GetBytes(BitConverter.ToInt32(BitConverter.GetBytes(hash), 0)).CopyTo(buf, 8);

            // ファイルに書き込む
            using (FileStream sw = new FileStream(filePath, FileMode.Create)) 
            {
                // FileMode.Create truncates, so the file becomes exactly the header plus padded
                // payload.
                sw.Write(buf, 0, buf.Length);
            }
        }

        //------------------------------------------------------------
        // romfile送信
        // 
        //------------------------------------------------------------
        
        /// <summary>
        /// プロジェクトフォルダからRomFilesフォルダを探し、romfileを送信する
        /// </summary>
        public void sendRomFile()
        {
            // Reads the saved project copies, so saveRomFile must have run; the work copies are
            // not used.
            string romFilePath = Path.Combine(this.myProjectProperty.ProjectPath, "RomFiles");
            if (!Directory.Exists(romFilePath))
            {
                throw new IOException(Properties.Resources.ExceptionMessage_NotFoundRomFilesFolder);
            }
            FileInfo dirFile = new FileInfo(Path.Combine(romFilePath, "user_romfile.dir"));
            if (!dirFile.Exists)
            {
                throw new IOException(Properties.Resources.ExceptionMessage_NotFoundUserRomfileDir);
            }
            FileInfo datFile = new FileInfo(Path.Combine(romFilePath, "user_romfile.dat"));
            if (!datFile.Exists)
            {
                throw new IOException(Properties.Resources.ExceptionMessage_NotFoundUserRomfileDat);
            }
            // Limits are 131072 bytes for the dir file and 4194304 minus that, 4063232, for the
            // dat file, both measured with their 16-byte headers.
            if (dirFile.Length > DIR_MAX_LEN)
            {
                throw new IOException(Properties.Resources.ExceptionMessage_FileSizeOverMax);
            }
            if (datFile.Length > DAT_MAX_LEN)
            {
                throw new IOException(Properties.Resources.ExceptionMessage_FileSizeOverMax);
            }

            // Commitはあえてしない

            // スレッドで通信用メソッドを処理する
            // そうでないと、プログレスバーが更新されない・・・
            // 例外は別の変数に持たせておく
            Exception exce = null;
            // Created here so the worker can report progress to it while the caller shows it
            // modally.
            FormProgress dlgProgress = new FormProgress();
            // The worker records only ApplicationException and IOException and cancels the dialog;
            // the recorded exception is rethrown on the calling thread once ShowDialog returns.
            Thread t = new Thread(new ThreadStart(delegate
            {
                try
                {
                    // Applies the application's culture setting to this worker thread before any
                    // messages are built.
                    FormAppSetting.SetCurrentThreadCulture();
                    FormConnection con = new FormConnection();
                    con.sendFile(dirFile.FullName, datFile.FullName, dlgProgress);
                }
                catch (ApplicationException ae) 
                {
                    exce = ae; 
                    // Setting DialogResult on a modal form closes it, which lets ShowDialog
                    // return.
                    dlgProgress.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                catch (IOException ie) 
                { 
                    exce = ie;  
                    dlgProgress.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }

            }));
            // A background thread does not keep the process alive if the application exits
            // mid-send.
            t.IsBackground = true;
            // Started once the dialog is shown: before its handle exists, sendFile sees no
            // InvokeRequired and sends nothing.
            dlgProgress.Shown += (sender, e) => t.Start();
            dlgProgress.ShowDialog(this);
            if (exce != null)
            {
                // A normal finish leaves exce null, so the method returns without error whatever
                // the dialog's own result was.
                throw exce;
            }
        }
        
        /// <summary>
        /// このクラスを初期化する
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProjectControl
            // 
            this.Name = "ProjectControl";
            this.ResumeLayout(false);
        }
    }
}
