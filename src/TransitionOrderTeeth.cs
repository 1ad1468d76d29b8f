/*
 * Splits a grid of transition blocks into strips in a zig-zag, teeth-like order. OnSetup lets a
 * helper settle the direction, then walks the rows or the columns. For each index it builds one
 * list that takes even cells from that index and odd cells from the mirrored index. Each list goes
 * to AddTransitionBlocks, giving one group per row or per column.
 */
using System;
using System.Collections.Generic;

public class TransitionOrderTeeth : TransitionOrderBase
{
    //----------------------------------------------------
    // ÌNX•Ï”
    //----------------------------------------------------
    public TransitionDirection _direction;

    //----------------------------------------------------
    // solid method
    //----------------------------------------------------
    /// <summary>
    /// Œã˜g
    /// </summary>
    public override void OnSetup()
    {
        //----------------------------------------------------
        // _direction = Random ‚Ìê‡Aƒ‰ƒ“ƒ_ƒ€‚É path types ”‚©‚ç I‚Ô
        //----------------------------------------------------
        TransitionEnumRandomizer.SetIfRandomTransitionDirection(ref _direction);

        //----------------------------------------------------
        // TransitionDirection.Horizontal …•½acolumns d •ûŒü‚ÉŒü‚©‚Á‚ÄK‚É
        // TransitionDirection.Vertical å’¼arows d •ûŒü‚ÉŒü‚©‚Á‚ÄK‚É
        //----------------------------------------------------
        if (_direction == TransitionDirection.Vertical)
        {
            // This always equals cntRow; it names the row that the group mirrors around.
            int rowNumber = 0;
            for (int cntRow = 0; cntRow < _rows; cntRow++)
            {
                var adjustTransition = new List<TransitionBlock>();

                // Example with 4 rows and 3 columns: group 0 is [0,0], [3,1], [0,2] and group 1 is
                // [1,0], [2,1], [1,2].
                for (int cntColumns = 0; cntColumns < _columns; cntColumns++)
                {
                    if (cntColumns % 2 == 0)
                    {
                        //cntColumns‚ª‹îŠs = i‚ğ“o˜^
                        adjustTransition.Add(_transitionBlocks[rowNumber, cntColumns]);
                    }
                    else
                    {
                        // Odd columns read the mirrored row, so neighbouring columns run in
                        // opposite directions.
                        adjustTransition.Add(_transitionBlocks[_rows - 1 - rowNumber, cntColumns]);
                    }
                }

                AddTransitionBlocks(adjustTransition);

                rowNumber++;
            }
        }
        else
        {
            // Any direction other than Vertical comes here, Random included if the helper left it
            // unchanged.
            int columnsNumber = 0;
            for (int cntColumns = 0; cntColumns < _columns; cntColumns++)
            {
                var adjustTransition = new List<TransitionBlock>();

                // Example with 3 rows and 4 columns: group 0 is [0,0], [1,3], [2,0] and group 3 is
                // [0,3], [1,0], [2,3].
                for (int cntRow = 0; cntRow < _rows; cntRow++)
                {
                    if (cntRow % 2 == 0)
                    {
                        //cntRow‚ª‹îŠs = i‚ğ“o˜^
                        adjustTransition.Add(_transitionBlocks[cntRow, columnsNumber]);
                    }
                    else
                    {
                        adjustTransition.Add(_transitionBlocks[cntRow, _columns - 1 - columnsNumber]);
                    }
                }

                AddTransitionBlocks(adjustTransition);

                columnsNumber++;
            }
        }
    }
}
