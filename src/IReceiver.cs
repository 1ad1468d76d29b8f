/*
 * Contract for types that take in a list of plain BaseData records.
 */
using System.Collections.Generic;
//----------------------------------------------------------------------
// ƒCƒ‰ƒXƒg‰æ‘œ‚ÌF‚Ìƒf[ƒ^—p‚ÖÊMH
//----------------------------------------------------------------------
public interface IReceiver
{
    void DataReceive(List<BaseData> _datas);

}
