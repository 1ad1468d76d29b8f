/*
 * Contract for types that take in a list of time filter data passed by a caller.
 */
using System.Collections.Generic;
//----------------------------------------------------------------------
// ƒCƒ‰ƒXƒg‰æ‘œ‚ÌF‚Ìƒf[ƒ^—p‚ÖÊMH
//----------------------------------------------------------------------
public interface ITimeFilterDataReceiver
{
    void DataReceive(List<BaseTimeFilterData> _datas);

}
