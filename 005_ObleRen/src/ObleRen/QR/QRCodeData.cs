/*
 * Holds a QR symbol's modules as a square grid of bits, one BitArray per row, sized from the
 * version number.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ObleRen.QR
{
    public class QRCodeData : IDisposable
    {
        public List<BitArray> ModuleMatrix { get; set; }

        public QRCodeData(int version)
        {
            Version = version;

            // For example, version 1 gives 21 modules per side and version 40 gives 21 + 39*4 =
            // 177.
            int size = ModulesPerSideFromVersion(version);

            ModuleMatrix = new List<BitArray>();
            
            for( int i = 0; i < size; i++ )
                ModuleMatrix.Add(new BitArray(size));
        }


        public int Version { get; private set; }
        
        private static int ModulesPerSideFromVersion(int version)
        {
            return 21 + (version - 1) * 4;
        }

        /// <summary>
        /// Drops the matrix and resets Version to 0; any later read of ModuleMatrix sees null.
        /// </summary>
        public void Dispose()
        {
            ModuleMatrix = null;
            Version = 0;
        }
    }
}
