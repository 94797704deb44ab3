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
        /// Each row's values in order: a DataRow's columns, else public properties and fields.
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
                    foreach (PropertyInfo property in row.GetType().GetProperties())
                    {
                        values.Add(System.Convert.ToString(property.GetValue(row, null)));
                    }
                    foreach (FieldInfo field in row.GetType().GetFields())
                    {
                        values.Add(System.Convert.ToString(field.GetValue(row)));
                    }
                }
                yield return values;
            }
        }
    }
}
