// Working replacement of the host program's shared library: the contract every print class implements.
namespace BrisaTecUtil
{
    /// <summary>
    /// The host hands each print request, as JSON, to the class it names.
    /// </summary>
    public interface IDoIt
    {
        void DoIt(string json);
    }
}
