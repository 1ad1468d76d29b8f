/*
 * Contract for types that take in a list of pond data passed by a caller.
 */
using System.Collections.Generic;

//----------------------------------------------------------------------
// ‚·‚­¶‚«•¨ˆê««Â—pƒf[ƒ^Ši”[—p
//----------------------------------------------------------------------
public interface IPondReceiver
{
    void DataReceive(List<BasePondData> _datas);
}
