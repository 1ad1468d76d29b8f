/*
 * Contract for types that hand out their data as a list of BaseData.
 */
using System.Collections.Generic;

//----------------------------------------------------------------------
// ƒf[ƒ^‘—M—p
//----------------------------------------------------------------------
public interface IDataSend
{
    List<BaseData> GetData();
}
