/*
 * Rebuilds the hex grid layer: it removes every current child and creates one empty child for each
 * cell, given as a column and row pair, with odd rows shifted half a cell to the right.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class HexGrid : wqLocalSingletonBehaviour<HexGrid>
    {
        public const float CellWidth = 64f;
        public const float CellHeight = 48f;

        /// <summary>
        /// Each int array needs at least two entries, column then row.
        /// </summary>
        public void LoadData(List<int[]> cells)
        {
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
            foreach (var cell in cells)
            {
                var go = new GameObject("cell_" + cell[0] + "_" + cell[1]);
                go.transform.parent = transform;
                // Example: cell [2, 3] sits at x = 2*64 + 32 = 160, y = 3*48 = 144, z = 10. A
                // negative odd row gives -1 from %, so its shift is -32 instead of +32.
                go.transform.localPosition = new Vector3(cell[0] * CellWidth + cell[1] % 2 * CellWidth / 2, cell[1] * CellHeight, 10);
            }
        }
    }
}
