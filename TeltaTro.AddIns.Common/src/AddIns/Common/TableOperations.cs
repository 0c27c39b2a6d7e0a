namespace TeltaTro.AddIns.Common
{
    /// <summary>
    /// Values are implicit, 0 to 4, so a default or unset TableOperations reads as
    /// ReadWriteWithTransactions. Reordering members changes the stored or compared numbers.
    /// </summary>
    public enum TableOperations
    {
        /// <summary>
        /// Read/Write with support for MBIN transactions. 
        /// For more details on transactions, refer to <see cref="TeltaTro.AddIns.ITransaction"/>.
        /// </summary>
        ReadWriteWithTransactions,
        /// <summary>
        /// Table can be both read from and written to. 
        /// For this operation, table should implement <see cref="TeltaTro.Data.ITableSave"/> 
        /// to save changes made to this table.
        /// </summary>
        ReadWrite,
        /// <summary>
        /// Read only table.
        /// </summary>
        ReadOnly,
        /// <summary>
        /// Table dosent have native support, external component(MBX for e.g.) will provide support. 
        /// External component could be dll/tab/wor/mbx. 
        /// </summary>
        AlternateSupport,
        /// <summary>
        /// Operation is not supported.
        /// </summary>
        NotSupported,
    }
}
