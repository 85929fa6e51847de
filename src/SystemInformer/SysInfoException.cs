/*
 * Reports a failure either as free text or as a numeric code; the uint constructor formats 31 as
 * "Server code: 0x0000001F".
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public class SysInfoException : Exception
{
    public SysInfoException(uint code) :
        base(string.Format("Server code: 0x{0:X8}", code))
    {

    }

    public SysInfoException(string msg) :
        base(msg)
    {

    }

    protected SysInfoException(SerializationInfo info, StreamingContext context) :
        base(info, context)
    {

    }
}
