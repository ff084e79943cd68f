// Stand-in for System.Data.HashFunction.SpookyHash: SpookyHash V2 (Bob Jenkins' public-domain 128-bit hash)
// behind the served System.Data.HashFunction.Interfaces types, with the members its callers use.
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Data.HashFunction.SpookyHash
{
	public interface ISpookyHashConfig
	{
		int HashSizeInBits { get; }
		ulong Seed { get; }
		ulong Seed2 { get; }
	}

	public class SpookyHashConfig : ISpookyHashConfig
	{
		public int HashSizeInBits { get; set; } = 128;
		public ulong Seed { get; set; }
		public ulong Seed2 { get; set; }
	}

	public interface ISpookyHashV2 : IHashFunction
	{
		ISpookyHashConfig Config { get; }
	}

	public interface ISpookyHashV2Factory
	{
		ISpookyHashV2 Create(ISpookyHashConfig config);
	}

	public sealed class SpookyHashV2Factory : ISpookyHashV2Factory
	{
		public static ISpookyHashV2Factory Instance { get; } = new SpookyHashV2Factory();

		private SpookyHashV2Factory()
		{
		}

		public ISpookyHashV2 Create(ISpookyHashConfig config)
		{
			if (config == null)
				throw new ArgumentNullException(nameof(config));
			if (config.HashSizeInBits != 32 && config.HashSizeInBits != 64 && config.HashSizeInBits != 128)
				throw new ArgumentOutOfRangeException(nameof(config), "HashSizeInBits must be 32, 64 or 128.");
			return new SpookyHashV2Impl(config);
		}
	}

	internal sealed class SpookyHashV2Impl : ISpookyHashV2
	{
		private const ulong Const = 0xdeadbeefdeadbeefUL;
		private const int BlockSize = 96;
		private const int BufSize = 192;
		private static readonly int[] MixRot = {11, 32, 43, 31, 17, 28, 39, 57, 55, 54, 22, 46};
		private static readonly int[] EndRot = {44, 15, 34, 21, 38, 33, 10, 13, 38, 53, 42, 54};
		private static readonly int[] ShortMixRot = {50, 52, 30, 41, 54, 48, 38, 37, 62, 34, 5, 36};
		private static readonly int[] ShortEndRot = {15, 52, 26, 51, 28, 9, 47, 54, 32, 25, 63};

		public SpookyHashV2Impl(ISpookyHashConfig config)
		{
			Config = config;
		}

		public ISpookyHashConfig Config { get; }

		public int HashSizeInBits => Config.HashSizeInBits;

		public IHashValue ComputeHash(byte[] data) => ComputeHash(data, CancellationToken.None);

		/// <summary>
		/// The cancellation token is ignored in this stub, so a cancelled token never stops a hash,
		/// unlike the library, which observes the token and throws OperationCanceledException once
		/// it is cancelled.
		/// </summary>
		public IHashValue ComputeHash(byte[] data, CancellationToken cancellationToken)
		{
			if (data == null)
				throw new ArgumentNullException(nameof(data));
			ulong h1 = Config.Seed, h2 = Config.Seed2;
			Hash128(data, ref h1, ref h2);
			var bytes = BitConverter.GetBytes(h1).Concat(BitConverter.GetBytes(h2)).Take(HashSizeInBits / 8).ToArray();
			return new HashValue(bytes, HashSizeInBits);
		}

		public IHashValue ComputeHash(Stream data) => ComputeHash(data, CancellationToken.None);

		/// <summary>
		/// A null stream gives a NullReferenceException from CopyTo here, unlike the library, which
		/// throws ArgumentNullException. The whole stream is also read into memory before hashing,
		/// where the library hashes it as it reads.
		/// </summary>
		public IHashValue ComputeHash(Stream data, CancellationToken cancellationToken)
		{
			using (var memory = new MemoryStream())
			{
				data.CopyTo(memory);
				return ComputeHash(memory.ToArray(), cancellationToken);
			}
		}

		private static ulong Rot(ulong x, int k) => (x << k) | (x >> (64 - k));

		private static ulong Word(byte[] data, int offset) => BitConverter.ToUInt64(data, offset);

		private static void Hash128(byte[] message, ref ulong hash1, ref ulong hash2)
		{
			if (message.Length < BufSize)
			{
				Short(message, ref hash1, ref hash2);
				return;
			}
			var h = new ulong[12];
			for (var i = 0; i < 12; i++)
				h[i] = (i % 3) == 0 ? hash1 : (i % 3) == 1 ? hash2 : Const;
			var blocks = message.Length / BlockSize;
			var data = new ulong[12];
			for (var b = 0; b < blocks; b++)
			{
				for (var i = 0; i < 12; i++)
					data[i] = Word(message, b * BlockSize + i * 8);
				Mix(data, h);
			}
			// The last partial block is zero-padded; its final byte holds the remainder's length.
			var remainder = message.Length - blocks * BlockSize;
			var buf = new byte[BlockSize];
			Array.Copy(message, blocks * BlockSize, buf, 0, remainder);
			buf[BlockSize - 1] = (byte)remainder;
			for (var i = 0; i < 12; i++)
				h[i] += Word(buf, i * 8);
			for (var round = 0; round < 3; round++)
				EndPartial(h);
			hash1 = h[0];
			hash2 = h[1];
		}

		private static void Mix(ulong[] data, ulong[] s)
		{
			for (var i = 0; i < 12; i++)
			{
				s[i] += data[i];
				s[(i + 2) % 12] ^= s[(i + 10) % 12];
				s[(i + 11) % 12] ^= s[i];
				s[i] = Rot(s[i], MixRot[i]);
				s[(i + 11) % 12] += s[(i + 1) % 12];
			}
		}

		private static void EndPartial(ulong[] h)
		{
			for (var i = 0; i < 12; i++)
			{
				h[(i + 11) % 12] += h[(i + 1) % 12];
				h[(i + 2) % 12] ^= h[(i + 11) % 12];
				h[(i + 1) % 12] = Rot(h[(i + 1) % 12], EndRot[i]);
			}
		}

		private static void Short(byte[] message, ref ulong hash1, ref ulong hash2)
		{
			var h = new[] {hash1, hash2, Const, Const};
			var length = message.Length;
			var offset = 0;
			if (length > 15)
			{
				for (; offset + 32 <= length; offset += 32)
				{
					h[2] += Word(message, offset);
					h[3] += Word(message, offset + 8);
					ShortMix(h);
					h[0] += Word(message, offset + 16);
					h[1] += Word(message, offset + 24);
				}
				if (length - offset >= 16)
				{
					h[2] += Word(message, offset);
					h[3] += Word(message, offset + 8);
					ShortMix(h);
					offset += 16;
				}
			}
			var remainder = length - offset;
			h[3] += (ulong)length << 56;
			if (remainder == 0)
			{
				h[2] += Const;
				h[3] += Const;
			}
			// Tail bytes 0..7 go little-endian into c, bytes 8..14 into d.
			for (var i = 0; i < remainder; i++)
			{
				var value = (ulong)message[offset + i];
				if (i < 8)
					h[2] += value << (8 * i);
				else
					h[3] += value << (8 * (i - 8));
			}
			ShortEnd(h);
			hash1 = h[0];
			hash2 = h[1];
		}

		private static void ShortMix(ulong[] h)
		{
			for (var k = 0; k < 12; k++)
			{
				var i = (k + 2) % 4;
				h[i] = Rot(h[i], ShortMixRot[k]);
				h[i] += h[(i + 1) % 4];
				h[(i + 2) % 4] ^= h[i];
			}
		}

		private static void ShortEnd(ulong[] h)
		{
			for (var k = 0; k < 11; k++)
			{
				int j = (k + 2) % 4, t = (k + 3) % 4;
				h[t] ^= h[j];
				h[j] = Rot(h[j], ShortEndRot[k]);
				h[t] += h[j];
			}
		}
	}

	internal sealed class HashValue : IHashValue
	{
		private readonly byte[] _hash;

		public HashValue(byte[] hash, int bitLength)
		{
			_hash = hash;
			BitLength = bitLength;
		}

		public int BitLength { get; }

		public byte[] Hash => (byte[])_hash.Clone();

		public BitArray AsBitArray() => new BitArray(_hash) {Length = BitLength};

		public string AsHexString() => AsHexString(false);

		public string AsHexString(bool uppercase)
		{
			var hex = BitConverter.ToString(_hash).Replace("-", "");
			return uppercase ? hex : hex.ToLowerInvariant();
		}

		public string AsBase64String() => Convert.ToBase64String(_hash);

		public bool Equals(IHashValue other) => other != null && other.BitLength == BitLength && other.Hash.SequenceEqual(_hash);
	}
}
