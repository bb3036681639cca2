// Stand-in for Telerik UI for WinForms (Telerik.WinControls.Data): sort and filter descriptors of the grid.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Telerik.WinControls.Data {
    /// <summary>
    /// This stub defines only Contains; Telerik's FilterOperator also has IsEqualTo, StartsWith and
    /// other operators.
    /// </summary>
    public enum FilterOperator { Contains }

    public class SortDescriptor {
        public SortDescriptor() { }
        public SortDescriptor(string propertyName, ListSortDirection direction) {
            PropertyName = propertyName;
            Direction = direction;
        }
        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
    }

    public class FilterDescriptor {
        public FilterDescriptor(string propertyName, FilterOperator filterOperator, object value) {
            PropertyName = propertyName;
            Operator = filterOperator;
            Value = value;
        }
        /// <summary>
        /// These properties are get-only here, so a descriptor cannot be changed after
        /// construction; in Telerik they can be set.
        /// </summary>
        public string PropertyName { get; }
        public FilterOperator Operator { get; }
        public object Value { get; }
    }

    public class SortDescriptorCollection : ObservableCollection<SortDescriptor> {
        public void AddRange(params SortDescriptor[] descriptors) {
            foreach (SortDescriptor d in descriptors) Add(d);
        }
        public bool Contains(string propertyName) {
            return this.Any(d => d.PropertyName == propertyName);
        }
    }

    public class FilterDescriptorCollection : ObservableCollection<FilterDescriptor> {
        public bool Contains(string propertyName) {
            return this.Any(d => d.PropertyName == propertyName);
        }
        public void Remove(string propertyName) {
            foreach (FilterDescriptor d in this.Where(d => d.PropertyName == propertyName).ToList()) Remove(d);
        }
    }
}
