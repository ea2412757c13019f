/*
 * Wraps a ThridLibray IChunkData for COM clients and converts its chunk count and chunk IDs to
 * int. The constructor is internal, so instances are built by code within the assembly rather than
 * by COM clients.
 */
using System;
using System.Runtime.InteropServices;
using ThridLibray;
using System.Security.Permissions;
using System.Security;

namespace ZENREREX
{
    [Guid("8ABD12F6-F669-45D0-8A58-F83FEBE710C2")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [SecurityCritical]
    public class HRChunkData : ActiveXControl
    {
        private IChunkData _ChunkData;

        internal HRChunkData(IChunkData _chunkData)
        {
            _ChunkData = _chunkData;
        }

        public int ChunkCount
        {
            get
            {
                return (int)_ChunkData.ChunkCount;
            }
        }

        /// <summary>
        /// The index is cast to uint before the call. The library's success flag is returned as is,
        /// and nChunkID is written only when that flag is true, so after a failure the caller's
        /// variable keeps its previous value.
        /// </summary>
        public bool GetChunkIdByIndex(int nIndex, ref int nChunkID)
        {
            uint ID = 0;
            bool status = _ChunkData.GetChunkIdByIndex((uint)nIndex, ref ID);
            if (status == true)
            {
                nChunkID = (int)ID;
            }
            return status;
        }
    }
}
