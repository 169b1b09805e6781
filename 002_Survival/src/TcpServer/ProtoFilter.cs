/*
 * Takes incoming bytes through input and hands back collected string messages through swap_msgs.
 */
using System.Collections.Generic;

namespace TcpServer
{
    public interface ProtoFilter
    {
        void   input(byte[] data);
        List<string> swap_msgs();
    }
}
