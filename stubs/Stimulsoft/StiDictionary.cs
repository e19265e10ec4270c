// Stand-in for the Stimulsoft report dictionary (Stimulsoft.Report.Dictionary): StiDictionary
// with its Variables collection, where a variable that does not exist yet is created the first
// time it is indexed, and StiVariable holding the value a template's {Name} placeholder prints.
using System;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDictionary
    {
        public StiDictionary()
        {
            Variables = new StiVariablesCollection();
        }

        public StiVariablesCollection Variables { get; private set; }
    }

    public class StiVariablesCollection
    {
        private readonly System.Collections.Generic.Dictionary<string, StiVariable> variables =
            new System.Collections.Generic.Dictionary<string, StiVariable>(StringComparer.Ordinal);

        /// <summary>The variable with this name, created empty if the report has none yet.</summary>
        public StiVariable this[string name]
        {
            get
            {
                if (name == null)
                {
                    throw new ArgumentNullException(nameof(name));
                }
                StiVariable variable;
                if (!variables.TryGetValue(name, out variable))
                {
                    variable = new StiVariable(name);
                    variables.Add(name, variable);
                }
                return variable;
            }
        }

        internal bool TryGet(string name, out StiVariable variable)
        {
            return variables.TryGetValue(name, out variable);
        }
    }

    public class StiVariable
    {
        internal StiVariable(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }

        public object Value { get; set; }
    }
}
