// Stand-in for the Plugin.Messaging package (not served here): only the members AppStandard calls.
// There is no mail client here: sending prints the mail to standard output.
using System;
using System.Collections.Generic;

namespace Plugin.Messaging
{
    public static class CrossMessaging
    {
        public static Messaging Current { get; } = new Messaging();
    }

    public class Messaging
    {
        public IEmailTask EmailMessenger { get; } = new EmailTask();
    }

    public interface IEmailTask
    {
        bool CanSendEmail { get; }

        void SendEmail(IEmailMessage email);
    }

    public interface IEmailMessage
    {
        string To { get; }
        string Subject { get; }
        string Body { get; }
        IList<string> Attachments { get; }
    }

    class EmailTask : IEmailTask
    {
        /// <summary>
        /// Always true in this stub, whereas Plugin.Messaging reports whether the device can
        /// actually compose an e-mail.
        /// </summary>
        public bool CanSendEmail => true;

        public void SendEmail(IEmailMessage email)
        {
            Console.WriteLine("[e-mail] To: " + email.To);
            Console.WriteLine("[e-mail] Subject: " + email.Subject);
            foreach (var a in email.Attachments)
            {
                Console.WriteLine("[e-mail] Attachment: " + a);
            }
            Console.WriteLine(email.Body);
        }
    }

    public class EmailMessageBuilder
    {
        class Message : IEmailMessage
        {
            public string To { get; set; }
            public string Subject { get; set; }
            public string Body { get; set; }
            public IList<string> Attachments { get; } = new List<string>();
        }

        readonly Message message = new Message();

        public EmailMessageBuilder To(string to) { message.To = to; return this; }

        public EmailMessageBuilder Subject(string subject) { message.Subject = subject; return this; }

        public EmailMessageBuilder Body(string body) { message.Body = body; return this; }

        public EmailMessageBuilder WithAttachment(string filePath, string contentType)
        {
            message.Attachments.Add(filePath + " (" + contentType + ")");
            return this;
        }

        public IEmailMessage Build() { return message; }
    }
}
