// Plain stand-in for the FastReport .NET report engine: data registered with a report.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace FastReport.Data
{
    public class DataSourceBase
    {
        readonly IEnumerable rows;

        internal DataSourceBase(IEnumerable rows)
        {
            this.rows = rows;
        }

        public bool Enabled { get; set; }

        /// <summary>
        /// Each row's values in order: a DataRow's columns, else public properties, as the engine
        /// binds a business object; public fields are not bound.
        /// </summary>
        internal IEnumerable<List<string>> Rows()
        {
            foreach (object row in rows)
            {
                List<string> values = new List<string>();
                if (row is DataRow)
                {
                    foreach (object item in ((DataRow)row).ItemArray)
                    {
                        values.Add(item.ToString());
                    }
                }
                else
                {
                    // A base class's members come before those its subclass adds.
                    List<System.Type> types = new List<System.Type>();
                    for (System.Type type = row.GetType(); type != null; type = type.BaseType)
                    {
                        types.Insert(0, type);
                    }
                    const BindingFlags declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                    foreach (System.Type type in types)
                    {
                        foreach (PropertyInfo property in type.GetProperties(declared))
                        {
                            values.Add(System.Convert.ToString(property.GetValue(row, null)));
                        }
                    }
                }
                yield return values;
            }
        }
    }
}
