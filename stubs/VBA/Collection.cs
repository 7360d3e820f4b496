// Stand-in for the VBA type library's interop (VBA.Collection, VBA._Collection): the two COM
// interfaces with the members AkteImporter's VBACollection implements.
using System.Runtime.InteropServices;

namespace VBA
{
    [ComImport]
    [Guid("A4C46780-499F-101B-BB78-00AA00383CBB")]
    public interface _Collection
    {
        object Item(ref object Index);
        void Add(ref object Item, [Optional] ref object Key, [Optional] ref object Before, [Optional] ref object After);
        int Count();
        void Remove(ref object Index);
        System.Collections.IEnumerator GetEnumerator();
    }

    [ComImport]
    [Guid("A4C4671C-499F-101B-BB78-00AA00383CBB")]
    public interface Collection : _Collection
    {
    }
}
