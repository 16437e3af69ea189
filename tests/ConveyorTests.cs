/*
 * Tests Conveyor with a list of strings as the context, so each handler's run shows up as an
 * appended entry. Each test gets a fresh conveyor whose only pass, "Activate", is created in the
 * constructor. The tests pin down run order, removal of one registration, clearing, and which
 * calls throw on missing, duplicate, null or default input.
 */
using System;
using System.Collections.Generic;
using CytaRia.Scripts;
using Xunit;

// The engine stand-in keeps static state (seed, objects, active scene), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CytaRia.Tests
{
    public class ConveyorTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so handlers injected in one test never reach
        /// another.
        /// </summary>
        private readonly Conveyor<List<string>> m_Conveyor = new Conveyor<List<string>>();

        public ConveyorTests()
        {
            m_Conveyor.CreatePass("Activate");
        }

        [Fact]
        public void InjectedHandlersRunInOrderWithTheContext()
        {
            List<string> log = new List<string>();
            m_Conveyor.InjectPass("Activate", c => c.Add("first"));
            m_Conveyor.InjectPass("Activate", c => c.Add("second"));

            m_Conveyor.ActivatePass("Activate", log);

            Assert.Equal(new[] { "first", "second" }, log);
        }

        [Fact]
        public void RejectPassRemovesOneOccurrence()
        {
            List<string> log = new List<string>();
            Action<List<string>> action = c => c.Add("x");
            Handler<List<string>> handler = m_Conveyor.InjectPass("Activate", action);
            // The same delegate is injected twice, so rejecting the first handle should leave
            // exactly one run and one "x" in the log.
            m_Conveyor.InjectPass("Activate", action);

            m_Conveyor.RejectPass("Activate", handler);
            m_Conveyor.ActivatePass("Activate", log);

            Assert.Single(log);
        }

        [Fact]
        public void MissingOrDuplicateStagesThrow()
        {
            Handler<List<string>> handler = m_Conveyor.InjectPass("Activate", _ => { });

            // An unknown pass name should raise a plain Exception carrying the name under
            // Data["pass"], while ActivatePass should raise KeyNotFoundException instead; creating
            // "Activate" a second time should also throw.
            Exception inject = Assert.Throws<Exception>(() => m_Conveyor.InjectPass("Missing", _ => { }));
            Exception reject = Assert.Throws<Exception>(() => m_Conveyor.RejectPass("Missing", handler));
            Assert.Equal("Missing", inject.Data["pass"]);
            Assert.Equal("Missing", reject.Data["pass"]);
            Assert.Throws<KeyNotFoundException>(() => m_Conveyor.ActivatePass("Missing", new List<string>()));
            Assert.Throws<Exception>(() => m_Conveyor.CreatePass("Activate"));
        }

        [Fact]
        public void ClearPassDropsHandlersAndKeepsTheStage()
        {
            List<string> log = new List<string>();
            m_Conveyor.InjectPass("Activate", c => c.Add("x"));

            m_Conveyor.ClearPass("Activate");
            // Clearing a pass that was never created is expected not to throw.
            m_Conveyor.ClearPass("Missing");
            m_Conveyor.ActivatePass("Activate", log);

            Assert.Empty(log);
            Assert.True(m_Conveyor.IsPassExists("Activate"));
            Assert.False(m_Conveyor.IsPassExists("Missing"));
        }

        [Fact]
        public void NullActionAndDefaultHandlerThrow()
        {
            Assert.Throws<ArgumentNullException>(() => m_Conveyor.InjectPass("Activate", null));
            Assert.Throws<ArgumentNullException>(() => m_Conveyor.RejectPass("Activate", default));
        }
    }
}
