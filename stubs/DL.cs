// Stand-in for the host program's codeplug document interfaces (Motorola.CommonTool.DL and
// Motorola.CommonTool.DL.Interface): only the members the library calls.
using Motorola.CommonTool.DL.Interface;

namespace Motorola.CommonTool.DL
{
    public class RadioInfor
    {
        public string Model;
        public string Version;
    }
}

namespace Motorola.CommonTool.DL.Interface
{
    public interface IDLDocument
    {
        INoneRecSet Root { get; }
        RadioInfor RadioInfor { get; }
        // A radio language id, a key of DtrCons.languageTable.
        int Language { get; }
    }

    public interface IField
    {
        string StrValue { get; }
    }

    public interface INoneRecSet
    {
        IField GetField(string path);
        object GetSet(string path);
    }

    public interface IRecord : INoneRecSet
    {
    }

    public interface IRecSet
    {
        IRecord this[int index] { get; }
        IField this[int index, string path] { get; }
    }

    public interface IRangeField : IField
    {
        long Value { get; }
    }

    public interface IStrField : IField
    {
        string Value { get; set; }
    }

    public interface IScanListField : IField
    {
        string Value { get; set; }
    }

    public interface IBoolField : IField
    {
        bool Value { get; }
    }

    public interface IListField : IField
    {
        int AbsIndex { get; set; }
        string SelChoice { set; }
        object GetSet(string path);
    }
}
