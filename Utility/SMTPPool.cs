/*
 * Queues mail messages and sends them one at a time on a background thread. The SMTP settings are
 * reread from the product key under HKCU at each check and each send. The loop peeks at the head
 * of the queue, sends it, deletes its file if one was given, and only then dequeues it. So
 * MessagesPending still counts a message while it is being sent, and while the setup is invalid,
 * messages simply wait. Static helpers read, save and test the setup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Threading;

namespace Utility
{
    /// <summary>
    /// A queue of mail messages sent one by one on a background thread, through the SMTP setup
    /// saved under the product's registry key.
    /// </summary>
    public class SMTPPool
    {
        private class QueuedMessage
        {
            public MailMessage m_message;
            public string m_attachmentPath;
        }

        private readonly string m_productKey;
        /// <summary>
        /// This queue is also the lock for every access shared between caller threads and the
        /// sending thread.
        /// </summary>
        private readonly Queue<QueuedMessage> m_queue = new Queue<QueuedMessage>();
        private Thread m_thread;
        /// <summary>
        /// Volatile, so the loop sees a stop flag set on another thread.
        /// </summary>
        private volatile bool m_bStop;

        public SMTPPool(string productKey, bool startSending)
        {
            m_productKey = productKey;
            // With false no thread is started, queued messages are never sent, and StopSending has
            // nothing to wait for.
            if (startSending)
            {
                m_thread = new Thread(SendLoop);
                m_thread.IsBackground = true;
                m_thread.Start();
            }
        }

        public int MessagesPending
        {
            get { lock (m_queue) return m_queue.Count; }
        }

        /// <summary>
        /// Queues the message; the file at attachmentPath, if any, is deleted once it is sent.
        /// </summary>
        public void AddMessage(MailMessage message, string attachmentPath)
        {
            lock (m_queue)
                m_queue.Enqueue(new QueuedMessage { m_message = message, m_attachmentPath = attachmentPath });
        }

        public bool IsSetupValid()
        {
            string server = "", user = "", password = "", fromEmail = "", fromName = "";
            int port = 0;
            GetMailSetupUserKey(m_productKey, ref server, ref port, ref user, ref password, ref fromEmail, ref fromName);
            // A valid setup needs a non-blank server, a port from 1 to 65535 and a non-blank
            // sender address; the user name and password are optional. A port missing from the
            // registry keeps its default of 0 and fails this test.
            return server.Trim().Length > 0 && port > 0 && port <= 65535 && fromEmail.Trim().Length > 0;
        }

        public void StopSending()
        {
            // Waits at most 2 s. The flag is checked only at the top of the loop, so a send
            // already under way finishes first.
            m_bStop = true;
            if (m_thread != null)
                m_thread.Join(2000);
        }

        private void SendLoop()
        {
            while (!m_bStop)
            {
                QueuedMessage qm = null;
                lock (m_queue)
                {
                    // Peek rather than Dequeue keeps the message counted as pending until its send
                    // attempt ends.
                    if (m_queue.Count > 0)
                        qm = m_queue.Peek();
                }
                // While the queue is empty or the setup is invalid, the loop checks again every
                // 250 ms.
                if (qm == null || !IsSetupValid())
                {
                    Thread.Sleep(250);
                    continue;
                }

                try
                {
                    // Disposing the message, even when Send throws, also disposes its attachments,
                    // which releases their files before the delete below.
                    using (qm.m_message)
                        Send(qm.m_message);
                    // The file is deleted only after a successful send; a failed send leaves it in
                    // place.
                    if (!string.IsNullOrEmpty(qm.m_attachmentPath))
                        File.Delete(qm.m_attachmentPath);
                }
                catch (Exception e)
                {
                    // A message that cannot be sent is logged and dropped.
                    RALRAREXLog.Error(e);
                }
                // Removed whether the send succeeded or failed, so a failing message is never
                // retried.
                lock (m_queue)
                    m_queue.Dequeue();
            }
        }

        private void Send(MailMessage message)
        {
            string server = "", user = "", password = "", fromEmail = "", fromName = "";
            int port = 0;
            // Read again for each message, so a changed setup applies from the next message on.
            GetMailSetupUserKey(m_productKey, ref server, ref port, ref user, ref password, ref fromEmail, ref fromName);
            message.From = new MailAddress(fromEmail, fromName);
            CreateClient(server, port, user, password).Send(message);
        }

        private static SmtpClient CreateClient(string server, int port, string user, string password)
        {
            SmtpClient client = new SmtpClient(server, port);
            // Credentials are set only when a user name is stored; otherwise the client sends
            // none.
            if (!string.IsNullOrEmpty(user))
                client.Credentials = new NetworkCredential(user, password);
            return client;
        }

        public static void GetMailSetupUserKey(string productKey, ref string server, ref int port, ref string user,
            ref string password, ref string fromEmail, ref string fromName)
        {
            // Each argument's incoming value is the default, so a missing registry value leaves
            // the caller's value.
            server = UsefulFunctions.LoadFromReg(productKey, "SMTPServer", server);
            // Port text that does not parse leaves the port at 0; for example, "abc" gives 0,
            // which IsSetupValid rejects.
            int.TryParse(UsefulFunctions.LoadFromReg(productKey, "SMTPPort", port.ToString()), out port);
            user = UsefulFunctions.LoadFromReg(productKey, "SMTPUserName", user);
            password = UsefulFunctions.LoadFromReg(productKey, "SMTPPassword", password);
            fromEmail = UsefulFunctions.LoadFromReg(productKey, "SMTPFromEmail", fromEmail);
            fromName = UsefulFunctions.LoadFromReg(productKey, "SMTPFromName", fromName);
        }

        public static void SaveSetupUserKey(string productKey, string server, int port, string user,
            string password, string fromEmail, string fromName)
        {
            UsefulFunctions.SaveToReg(productKey, "SMTPServer", server);
            // Saved as decimal text, which GetMailSetupUserKey parses back.
            UsefulFunctions.SaveToReg(productKey, "SMTPPort", port.ToString());
            UsefulFunctions.SaveToReg(productKey, "SMTPUserName", user);
            UsefulFunctions.SaveToReg(productKey, "SMTPPassword", password);
            UsefulFunctions.SaveToReg(productKey, "SMTPFromEmail", fromEmail);
            UsefulFunctions.SaveToReg(productKey, "SMTPFromName", fromName);
        }

        /// <summary>
        /// Sends a test mail to the sender's own address; false, with the error, when it fails.
        /// </summary>
        public static bool TestSetup(string server, int port, string user, string password,
            string fromEmail, string fromName, ref string errMsg)
        {
            try
            {
                // The test mail goes from the sender's address to that same address.
                using (MailMessage message = new MailMessage(new MailAddress(fromEmail, fromName), new MailAddress(fromEmail)))
                {
                    message.Subject = "SMTP test";
                    message.Body = "This is a test e-mail.";
                    CreateClient(server, port, user, password).Send(message);
                }
                return true;
            }
            catch (Exception e)
            {
                // errMsg is written only on failure; on success the caller's value is left as it
                // was.
                errMsg = e.Message;
                return false;
            }
        }
    }
}
