using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace protocol
{
    /// <summary>
    /// A record or list that the codec writes and reads field by field, in declaration order.
    /// </summary>
    public interface IProtoRecord
    {
        void Write(ProtoWriter w);
        void Read(ProtoReader r);
    }

    /// <summary>
    /// Builds one message: the int16 message id first, then the values in call order. Numbers are
    /// little-endian like BitConverter, strings are an int16 byte length and UTF-8, lists an int16
    /// count and their items. A null string or list is written empty.
    /// </summary>
    public class ProtoWriter
    {
        private List<byte> mBuffer = new List<byte>();

        public ProtoWriter(short msgid)
        {
            Write(msgid);
        }

        public ProtoWriter Write(byte v) { mBuffer.Add(v); return this; }
        public ProtoWriter Write(short v) { mBuffer.AddRange(BitConverter.GetBytes(v)); return this; }
        public ProtoWriter Write(int v) { mBuffer.AddRange(BitConverter.GetBytes(v)); return this; }
        public ProtoWriter Write(long v) { mBuffer.AddRange(BitConverter.GetBytes(v)); return this; }

        public ProtoWriter Write(string v)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(v ?? string.Empty);
            Write((short)bytes.Length);
            mBuffer.AddRange(bytes);
            return this;
        }

        public ProtoWriter Write(IProtoRecord v)
        {
            if (v != null)
            {
                v.Write(this);
            }
            else
            {
                Write((short)0);
            }
            return this;
        }

        public byte[] ToArray()
        {
            return mBuffer.ToArray();
        }
    }

    /// <summary>
    /// Reads a message written by ProtoWriter: the id on construction, then each value in order.
    /// </summary>
    public class ProtoReader
    {
        private byte[] mData;
        private int mPos;

        public readonly short Id;

        public ProtoReader(byte[] data)
        {
            mData = data;
            Id = ReadShort();
        }

        public byte ReadByte() { return mData[mPos++]; }
        public short ReadShort() { short v = BitConverter.ToInt16(mData, mPos); mPos += 2; return v; }
        public int ReadInt() { int v = BitConverter.ToInt32(mData, mPos); mPos += 4; return v; }
        public long ReadLong() { long v = BitConverter.ToInt64(mData, mPos); mPos += 8; return v; }
        public double ReadDouble() { double v = BitConverter.ToDouble(mData, mPos); mPos += 8; return v; }

        public string ReadString()
        {
            int len = ReadShort();
            string v = Encoding.UTF8.GetString(mData, mPos, len);
            mPos += len;
            return v;
        }

        public T Read<T>() where T : IProtoRecord, new()
        {
            T v = new T();
            v.Read(this);
            return v;
        }
    }

    /// <summary>
    /// A list of records, written as an int16 count and then each record.
    /// </summary>
    public class PtList<T> : List<T>, IProtoRecord where T : IProtoRecord, new()
    {
        public void Write(ProtoWriter w)
        {
            w.Write((short)Count);
            foreach (T item in this)
            {
                w.Write(item);
            }
        }

        public void Read(ProtoReader r)
        {
            Clear();
            for (int i = r.ReadShort(); i > 0; i--)
            {
                Add(r.Read<T>());
            }
        }
    }

    public class PtIntList : List<int>, IProtoRecord
    {
        public void Write(ProtoWriter w)
        {
            w.Write((short)Count);
            foreach (int item in this)
            {
                w.Write(item);
            }
        }

        public void Read(ProtoReader r)
        {
            Clear();
            for (int i = r.ReadShort(); i > 0; i--)
            {
                Add(r.ReadInt());
            }
        }
    }

    /// <summary>
    /// Raw bytes. An ArrayList, because BriviNex.HtNetLinkWork fills and reads it as one.
    /// </summary>
    public class PtByteList : ArrayList, IProtoRecord
    {
        public void Write(ProtoWriter w)
        {
            w.Write((short)Count);
            foreach (object item in this)
            {
                w.Write((byte)item);
            }
        }

        public void Read(ProtoReader r)
        {
            Clear();
            for (int i = r.ReadShort(); i > 0; i--)
            {
                Add(r.ReadByte());
            }
        }
    }
}
