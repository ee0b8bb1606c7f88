/*
 * Pairs a code with its display name; both stay writable after the constructor sets them.
 */
namespace DlDesigner.Model
{
    public class CodeName
    {
        public virtual string Code { get; set; }

        public virtual string Name { get; set; }

        public CodeName(string Code, string Name)
        {
            this.Code = Code;
            this.Name = Name;
        }
    }
}
