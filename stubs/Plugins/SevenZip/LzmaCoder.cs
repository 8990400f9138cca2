// Stand-in for the LZMA SDK's SevenZip.Compression.LZMA Encoder/Decoder and CoderPropID; the LZMA coding is SharpCompress's.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip
{
    public enum CoderPropID
    {
        DictionarySize,
        NumFastBytes,
        EndMarker
    }
}

namespace SevenZip.Compression.LZMA
{
    public class Encoder : ISetCoderProperties, IWriteCoderProperties
    {
        bool _endMarker;
        int _dictionarySize = 1 << 20;
        int _numFastBytes = 32;

        LzmaEncoderProperties Properties => new LzmaEncoderProperties(_endMarker, _dictionarySize, _numFastBytes);

        public void SetCoderProperties(CoderPropID[] propIDs, object[] properties)
        {
            for (int i = 0; i < propIDs.Length; i++)
            {
                switch (propIDs[i])
                {
                    case CoderPropID.DictionarySize: _dictionarySize = (int)properties[i]; break;
                    case CoderPropID.NumFastBytes: _numFastBytes = (int)properties[i]; break;
                    case CoderPropID.EndMarker: _endMarker = (bool)properties[i]; break;
                }
            }
        }

        // The 5 property bytes: lc/lp/pb and the dictionary size.
        public void WriteCoderProperties(Stream outStream)
        {
            using (var lzma = LzmaStream.Create(Properties, false, Stream.Null))
            {
                outStream.Write(lzma.Properties, 0, lzma.Properties.Length);
            }
        }

        // Raw LZMA stream with no header; inSize -1 reads inStream to its end.
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            using (var lzma = LzmaStream.Create(Properties, false, outStream))
            {
                byte[] buffer = new byte[1 << 16];
                long left = inSize < 0 ? long.MaxValue : inSize;
                int n;
                while (left > 0 && (n = inStream.Read(buffer, 0, (int)Math.Min(buffer.Length, left))) > 0)
                {
                    lzma.Write(buffer, 0, n);
                    left -= n;
                }
            }
        }
    }

    public class Decoder : ISetDecoderProperties
    {
        byte[] _properties;

        public void SetDecoderProperties(byte[] properties)
        {
            _properties = properties;
        }

        // outSize bytes are decoded (outSize -1: up to the end marker); like the LZMA SDK, inSize is not used.
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            using (var lzma = LzmaStream.Create(_properties, inStream, -1, outSize, true))
            {
                lzma.CopyTo(outStream);
            }
        }
    }
}
