using System.Data;

namespace BIB {
    /// <summary>
    /// Interface für DataSet
    /// </summary>
    public interface IDataSet {
        /// <summary>
        /// Returns a DataSet that can be used directly for data binding.
        /// </summary>
        DataSet Load();
        void Save(DataSet DataSet_);
    }
}
