/*
 * Cells of a row addressed by position, name or column definition; AddEx adds an item with an
 * extra alias string, beside the plain Add.
 */
namespace PortalBuilder.Model
{
    public interface IDGRowItemCollection
    {
        IDGRowItem this[int index] { get; }
        IDGRowItem this[string name] { get; }
        IDGRowItem this[IDGColumn iDGColumn] { get; }

        void Add(IDGRowItem iDGRowItem);

        void AddEx(IDGRowItem iDGRowItem, string alias);

        void Remove(IDGRowItem iDGRowItem);

        void RemoveAt(int index);
    }
}
