/*
 * Keeps named passes, each a multicast Action<TContext> delegate stored in a dictionary. A pass
 * must be created before actions are injected into it, rejected from it or fired. InjectPass adds
 * an action to a pass and returns a Handler wrapping it, which RejectPass later uses to remove
 * that action. ActivatePass invokes the actions added to a pass in the order they were added.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace CytaRia.Scripts
{
    public class Conveyor<TContext>
    {
        public Handler<TContext> InjectPass(string pass, [NotNull] Action<TContext> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            
            if(!IsPassExists(pass))
            {
                Exception ex = new Exception("Conveyor pass does not exist");
                ex.Data.Add("pass", pass);
                throw ex;
            }

            // Delegate combination appends, so injecting the same action twice makes it run twice
            // until it is rejected twice.
            m_Passes[pass] += action;

            return new Handler<TContext>(action);
        }

        public void RejectPass(string pass, Handler<TContext> handler)
        {
            if(!IsPassExists(pass))
            {
                Exception ex = new Exception("Conveyor pass does not exist");
                ex.Data.Add("pass", pass);
                throw ex;
            }

            // Delegate removal takes off the last matching occurrence. A default Handler carries a
            // null action and is reported as a null argument.
            m_Passes[pass] -= handler.m_Action
                ?? throw new ArgumentNullException(nameof(handler));
        }

        public void ActivatePass(string pass, TContext context)
        {
            // Unlike the other methods, this does not check that the pass exists, so an unknown
            // pass throws KeyNotFoundException from the dictionary.
            m_Passes[pass].Invoke(context);
        }
        public void CreatePass(string pass)
        {
            if (IsPassExists(pass))
                throw new Exception("Conveyor pass already exist");

            // Seeding the pass with an empty lambda keeps its delegate non-null, so Invoke still
            // works when nothing is injected or after every injected action is removed.
            m_Passes.Add(pass, _ => { });
        }
        public bool IsPassExists(string pass)
        {
            return m_Passes.ContainsKey(pass);
        }
        public void ClearPass(string pass)
        {
            if (IsPassExists(pass))
                m_Passes[pass] = _ => { };
        }

        private readonly Dictionary<string, Action<TContext>> m_Passes = new Dictionary<string, Action<TContext>>();
    }

    public readonly struct Handler<TContext>
    {
        internal readonly Action<TContext> m_Action;
        public Handler(Action<TContext> action)
        {
            m_Action = action;
        }
    }
}
