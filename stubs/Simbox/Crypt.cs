// Stand-in for Simbox.Crypt, the maker's stream cipher for encrypted ".cy8" files (not available).
// Real encryption with .NET's own cryptography: AES-256-CBC with a fixed program key, a random IV
// per file and a SHA-256 checksum of the plain text. Its format is its own: .cy8 files made by
// the original product cannot be read with it.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Simbox
{
	public class Crypt : IDisposable
	{
		public enum Direction { Encrypt, Decrypt }

		static readonly byte[] Magic = { (byte)'C', (byte)'Y', (byte)'8', 1 };
		static readonly byte[] Key = SHA256.Create().ComputeHash(System.Text.Encoding.ASCII.GetBytes("Simbox.Crypt stand-in key"));

		readonly Stream stream;
		readonly Direction direction;
		readonly Aes aes = Aes.Create();
		readonly SHA256 sha = SHA256.Create();
		CryptoStream cipher;
		MemoryStream plain;       // decrypted text (Decrypt)
		bool checksumOk;
		bool finished;

		public Crypt(Stream stream, Direction direction)
		{
			this.stream = stream;
			this.direction = direction;
			aes.Key = Key;
			if (direction == Direction.Encrypt)
			{
				aes.GenerateIV();
				stream.Write(Magic, 0, Magic.Length);
				stream.Write(aes.IV, 0, aes.IV.Length);
				cipher = new CryptoStream(new NonClosing(stream), aes.CreateEncryptor(), CryptoStreamMode.Write);
			}
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			if (direction != Direction.Encrypt || finished) throw new InvalidOperationException("Crypt: not writable");
			sha.TransformBlock(buffer, offset, count, null, 0);
			cipher.Write(buffer, offset, count);
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			if (direction != Direction.Decrypt) throw new InvalidOperationException("Crypt: not readable");
			if (plain == null) DecryptAll();
			return plain.Read(buffer, offset, count);
		}

		// Encrypt: writes the checksum and the last block. Decrypt: tells whether the checksum matched.
		public bool FlushFinal()
		{
			if (direction == Direction.Decrypt)
			{
				if (plain == null) DecryptAll();
				return checksumOk;
			}
			if (!finished)
			{
				sha.TransformFinalBlock(new byte[0], 0, 0);
				cipher.Write(sha.Hash, 0, sha.Hash.Length);
				cipher.FlushFinalBlock();
				finished = true;
			}
			return true;
		}

		void DecryptAll()
		{
			plain = new MemoryStream();
			try
			{
				byte[] head = new byte[Magic.Length + 16];
				if (ReadFull(stream, head) != head.Length) return;
				for (int i = 0; i < Magic.Length; i++) if (head[i] != Magic[i]) return;
				byte[] iv = new byte[16];
				Array.Copy(head, Magic.Length, iv, 0, 16);
				MemoryStream all = new MemoryStream();
				using (CryptoStream cs = new CryptoStream(new NonClosing(stream), aes.CreateDecryptor(Key, iv), CryptoStreamMode.Read))
					cs.CopyTo(all);
				byte[] data = all.ToArray();
				if (data.Length < 32) return;
				byte[] hash = sha.ComputeHash(data, 0, data.Length - 32);
				checksumOk = true;
				for (int i = 0; i < 32; i++) if (hash[i] != data[data.Length - 32 + i]) checksumOk = false;
				if (checksumOk) plain = new MemoryStream(data, 0, data.Length - 32);
			}
			catch (CryptographicException)
			{
				checksumOk = false;
			}
		}

		static int ReadFull(Stream s, byte[] buf)
		{
			int n = 0, r;
			while (n < buf.Length && (r = s.Read(buf, n, buf.Length - n)) > 0) n += r;
			return n;
		}

		public void Dispose()
		{
			if (cipher != null) cipher.Dispose();
			aes.Dispose();
			sha.Dispose();
		}

		// Keeps the caller's stream open when the CryptoStream is closed.
		class NonClosing : Stream
		{
			readonly Stream s;
			public NonClosing(Stream s) { this.s = s; }
			public override bool CanRead { get { return s.CanRead; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return s.CanWrite; } }
			public override long Length { get { return s.Length; } }
			public override long Position { get { return s.Position; } set { s.Position = value; } }
			public override void Flush() { s.Flush(); }
			public override int Read(byte[] b, int o, int c) { return s.Read(b, o, c); }
			public override long Seek(long o, SeekOrigin g) { return s.Seek(o, g); }
			public override void SetLength(long v) { s.SetLength(v); }
			public override void Write(byte[] b, int o, int c) { s.Write(b, o, c); }
		}
	}
}
