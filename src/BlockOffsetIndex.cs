using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The list of cluster's index.
/// </summary>
sealed class BlockOffsetIndex
{
	/// <summary>
	/// Every 32-bit value from the chained sectors, in chain order.
	/// </summary>
	private readonly List<uint> offsets;
	private readonly WorkbookStream source;
	private readonly int offsetCount;
	private readonly int sectorCount;
	private readonly bool isMiniChain;
	private readonly StreamCacheOwner owner = null;

	/// <summary>
	/// Read the index list from the sectors given.
	/// </summary>
	/// <param name="source">The compound file.</param>
	/// <param name="sectorIds">The list of sector.</param>
	/// <param name="streamContainerLength">Replaced by the sector size of the compound file.</param>
	/// <param name="isMinifatChain">Is it the minifat preceding block chain</param>
	/// <param name="owner">The owner of the stream cache.</param>
	public BlockOffsetIndex(WorkbookStream source, List<uint> sectorIds, int streamContainerLength, bool isMinifatChain, StreamCacheOwner owner)
	{
		isMiniChain = isMinifatChain;
		this.owner = owner;
		this.source = source;
		sectorCount = sectorIds.Count;

		// The passed length is ignored, and the sector size always comes from the source.
		streamContainerLength = source.SectorSize();//adjust
		if (streamContainerLength <= 0)
			throw new ArgumentException("invalid sector size");
		byte[] buffer = new byte[streamContainerLength];
		Stream sourceStream = source.GetStream();
		// Checked before allocating: the whole chain must fit in the file and in one MemoryStream.
		// For example, 10 sectors of 512 bytes make 5120 bytes.
		long chainLength = (long)streamContainerLength * sectorCount;
		if (chainLength > sourceStream.Length || chainLength > int.MaxValue)
			throw new ArgumentException("indexed beyond file length");
		using (MemoryStream stream = new MemoryStream((int)chainLength))
		{
			// Locking the shared stream keeps other Seek/Read pairs from interleaving with this
			// copy.
			lock (sourceStream)
			{
				uint previousSectorID = 0;
				uint thisSectorID = 0;

				for (int sectorCounter = 0; sectorCounter < sectorIds.Count; sectorCounter++)
				{
					thisSectorID = sectorIds[sectorCounter];
					// Sector N starts at (N + 1) * size, because the first block of that size is
					// the header. Sector 3 with 512-byte sectors starts at 2048.
					long sectorStart = ((long)thisSectorID + 1) * streamContainerLength;
					if (sectorStart + streamContainerLength > sourceStream.Length)
						throw new ArgumentException("indexed beyond file length");
					// The Seek is skipped only when this sector directly follows the previous one.
					// A previous ID of 0 counts as "none", so it always seeks.
					bool validSector = previousSectorID != 0 && thisSectorID - previousSectorID == 1;

					if (!validSector)//if sector block is uninterrupted, then no SetPosition()
						sourceStream.Seek(sectorStart, SeekOrigin.Begin);//seek to the beginning of sector data(skipping file header of 512 bytes)
					previousSectorID = thisSectorID;


					//get 512-byte sector data
					int bytesRead = 0;
					// Read may return fewer bytes than asked, so it loops until the sector is
					// full. A return of 0 means the stream ended early.
					while (bytesRead < streamContainerLength)
					{
						int n = sourceStream.Read(buffer, bytesRead, streamContainerLength - bytesRead);
						if (n <= 0)
							throw new ArgumentException("indexed beyond file length");
						bytesRead += n;
					}
					//append to memory
					stream.Write(buffer, 0, streamContainerLength);
				}
			}

			//get all the indices
			stream.Seek(0, SeekOrigin.Begin);
			var binReader = new BinaryReader(stream);
			// Each 512-byte sector yields 128 values. Trailing bytes that do not fill 4 are
			// dropped.
			offsetCount = (int)stream.Length / 4;
			offsets = new List<uint>(offsetCount);
			for (int i = 0; i < offsetCount; i++)
			{
				offsets.Add(binReader.ReadUInt32());
			}
			binReader.Close();
			stream.Close();
		}
	}
	/// <summary>
	/// Count of sectors in the chain.
	/// </summary>
	public int RecordCount()
	{
		// Counts sectors, not the values read from them.
		return sectorCount;
	}
	/// <summary>
	/// Count of indices read from the sectors.
	/// </summary>
	public int OffsetCount()
	{
		return offsetCount;
	}
	public WorkbookStream GetSource()
	{
		return source;
	}
	/// <summary>
	/// Get a sector position by index.
	/// </summary>
	/// <param name="i">The position to be read.</param>
	/// <returns>Sector position.</returns>
	public uint GetBlockOffset(uint i)
	{
		uint t;
		if (offsets.Count <= i)
			throw new ArgumentException("indexed beyond file length");
		t = offsets[(int)i];
		// Rejects the two reserved marker values instead of returning them as positions.
		if (t == 4294967293u || t == 4294967292u)
			throw new InvalidOperationException("This index is an abstract block(FREESECT, ENDOFCHAIN, DIFSECT or FATSECT)");
		return t;
	}
}
