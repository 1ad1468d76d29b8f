//----------------------------------------------------------------------
//| ¶‚«•¨’P‚ÌƒpƒŒƒbƒgƒf[ƒ^ŠÇ—
//----------------------------------------------------------------------
public interface IReferData<T> where T : BaseData
{
    /// <summary>
    /// Hands one item of type T, a BaseData or a subtype, to the implementer.
    /// </summary>
    void ReferData(T _data);
}
