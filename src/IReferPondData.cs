/// <summary>
/// Like IReferData, but T must derive from BasePondData.
/// </summary>
public interface IReferPondData<T> where T : BasePondData
{
    void ReferData(T _data);
}
