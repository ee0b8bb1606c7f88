using DlDesigner.Properties;

namespace DlDesigner.Model
{
    /// <summary>
    /// プロジェクトプロパティ
    /// </summary>
    public class ProjectProperty
    {
        /// <summary>
        /// プロジェクトID
        /// </summary>
        public virtual string ProjectId { get; set; }
        /// <summary>
        /// プロジェクト名
        /// </summary>
        public virtual string ProjectName { get; set; }
        /// <summary>
        /// プロジェクトパス
        /// </summary>
        public virtual string ProjectPath { get; set; }
        /// <summary>
        /// 備考
        /// </summary>
        public virtual string Remarks { get; set; }
        /// <summary>
        /// 作成日時
        /// </summary>
        public virtual string CreatedDateTime { get; set; }
        /// <summary>
        /// 更新日時
        /// </summary>
        public virtual string UpdatedDateTime { get; set; }
    }

    /// <summary>
    /// This holds the same fields as ProjectProperty, plus the device type and the project version.
    /// </summary>
    public class ProjectProperty2
    {
        /// <summary>
        /// プロジェクトID
        /// </summary>
        public virtual string ProjectId { get; set; }
        /// <summary>
        /// プロジェクト名
        /// </summary>
        public virtual string ProjectName { get; set; }
        /// <summary>
        /// プロジェクトパス
        /// </summary>
        public virtual string ProjectPath { get; set; }
        /// <summary>
        /// 機種
        /// </summary>
        public virtual PRJ_DEV_TYPE DevType { get; set; }
        /// <summary>
        /// プロジェクトバージョン
        /// </summary>
        public virtual int PrjVer { get; set; }
        /// <summary>
        /// 備考
        /// </summary>
        public virtual string Remarks { get; set; }
        /// <summary>
        /// 作成日時
        /// </summary>
        public virtual string CreatedDateTime { get; set; }
        /// <summary>
        /// 更新日時
        /// </summary>
        public virtual string UpdatedDateTime { get; set; }
    }
}
