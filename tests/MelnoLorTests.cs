/*
 * Tests the COM event bridge for the control's events: a fake container stands in for the control,
 * and the event provider is built over it. Subscribing a handler must make the provider ask for
 * the _InwControlEvents connection point and advise a sink. The test then calls that sink as the
 * control would and checks that the error code reaches the handler.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using MelnoLor;
using Xunit;

public class MelnoLorTests
{
    /// <summary>The control's side: one connection point, for whatever interface is asked for.</summary>
    class ConnectionPoints : IConnectionPointContainer, IConnectionPoint
    {
        public Guid Asked;
        public object Sink;
        /// <summary>
        /// Starts at 0 and is pre-incremented in Advise, so the first advised sink gets cookie 1.
        /// </summary>
        public int Cookie;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            Asked = riid;
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            Sink = pUnkSink;
            pdwCookie = ++Cookie;
        }

        public void Unadvise(int dwCookie) { }
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }

    [Fact]
    public void AnOnFileErrorHandlerIsAdvisedAsASinkThatTheControlsCallReaches()
    {
        ConnectionPoints control = new ConnectionPoints();
        _InwControlEvents_EventProvider provider = new _InwControlEvents_EventProvider(control);
        int fileError = -1;

        // The casts of Sink on the next lines depend on this subscription having reached Advise.
        provider.OnFileError += (sender, file_error) => fileError = file_error;
        ((_InwControlEvents)control.Sink).OnFileError((int)nwEFileError.kNwEFileError_CorruptFile);
        ((_InwControlEvents)control.Sink).OnFileOpen();

        Assert.Equal(typeof(_InwControlEvents).GUID, control.Asked);
        // The sink helper must keep the cookie Advise handed out, which is 1 for the first advise.
        Assert.Equal(1, ((_InwControlEvents_SinkHelper)control.Sink).m_dwCookie);
        Assert.Equal((int)nwEFileError.kNwEFileError_CorruptFile, fileError);
    }
}
