// Stand-in for DevExpress.Mvvm.IMessenger and Messenger: delivery by exact message type and equal token.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Mvvm
{
    public interface IMessenger
    {
        void Register<TMessage>(object recipient, Action<TMessage> action);

        void Register<TMessage>(object recipient, object token, Action<TMessage> action);

        void Send<TMessage>(TMessage message);

        void Send<TMessage>(TMessage message, object token);
    }

    public class Messenger : IMessenger
    {
        private readonly List<(Type MessageType, object Token, Delegate Action)> registrations = new List<(Type, object, Delegate)>();

        public void Register<TMessage>(object recipient, Action<TMessage> action)
        {
            Register(recipient, null, action);
        }

        /// <summary>
        /// The recipient is ignored, the action is held strongly, and there is no way to
        /// unregister. DevExpress keeps weak references by default and can unregister by recipient.
        /// </summary>
        public void Register<TMessage>(object recipient, object token, Action<TMessage> action)
        {
            lock (registrations)
            {
                registrations.Add((typeof(TMessage), token, action));
            }
        }

        public void Send<TMessage>(TMessage message)
        {
            Send(message, null);
        }

        public void Send<TMessage>(TMessage message, object token)
        {
            Delegate[] matching;
            lock (registrations)
            {
                matching = registrations.Where(r => r.MessageType == typeof(TMessage) && Equals(r.Token, token)).Select(r => r.Action).ToArray();
            }

            foreach (var action in matching)
            {
                ((Action<TMessage>)action)(message);
            }
        }
    }
}
