using System.Collections.Generic;
using ProtoCmd;
using FENVILIA.Manager;

/// <summary>
/// Messages kept while offline, sent in order once the connection is back.
/// </summary>
public class SendMessageCache
{
    Queue<Message> mMsgQueue = new Queue<Message>();

    public void PushNoSendedMsg(Message msg)
    {
        mMsgQueue.Enqueue(msg);
    }

    /// <summary>
    /// Hands every cached message to the processor; one that fails again stays with the processor,
    /// which keeps what it could not send.
    /// </summary>
    public void SendQueueMsg()
    {
        while (mMsgQueue.Count > 0)
        {
            NetworkManager.Instance.processor.Send(mMsgQueue.Dequeue());
        }
    }
}
