/*
 * Contract for types that take in a list of color mask data passed by a caller.
 */
using System.Collections.Generic;

//----------------------------------------------------------------------
// ƒCƒ‰ƒXƒg‰æ‘œ‚ÌF‚Ìƒf[ƒ^—p‚ÖÊMH
//----------------------------------------------------------------------
public interface IColorDataReceiver
{
    void DataReceive(List<BaseColorMaskData> _datas);

}
