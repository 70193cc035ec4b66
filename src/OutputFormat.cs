/*
 * Output format identified by its Name, which ToString also returns. Clone copies the object
 * through ObjectCloner with its second argument set to true.
 */
namespace OBSAVEL.Reporting {
    using System;
    using OBSAVEL.Util;

    [Serializable]
    public class OutputFormat : ICloneable {
        private string name;

        public OutputFormat() {}

        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }

        public override string ToString() {
            return Name;
        }

        public virtual object Clone() {
            return ObjectCloner.Clone(this, true);
        }
    }
}
