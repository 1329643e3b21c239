using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.View;
using UnityEngine;

namespace Bejeweled
{
    /// <summary>
    /// Defines a high-level event container for other events to piggy-back when occuring as part of a previous (parent) event.
    /// Usually used for cascade graphs. Also used for situations which need synchronization across multiple types of events.
    /// 
    /// Procedure:
    /// 
    /// 1. Create NEW via static builder
    /// 2. Call AddGates repeatedly on object created by 1, specifying all gate events delivered to ONE instance of this fence class
    /// 2.1 -- Creating multiple instances of a class with differences in which gates are specified procures multiple fences that are indistinguisable from one another, isolated with their own sets of gates.
    /// 2.2 -- Creating a single fence instance calling AddGates from multiple times creates one graph, which has all specified gates packed into a single board event, which is handled more intelligently when possible.
    /// 2.3 -- Merging fence instances created multiple times into a single way is a tricky process, which implementations in this project do not ever invoke
    /// 3. Deliver AsGate() to engine for processing after all gates have been uploaded
    /// </summary>
    public interface IFenceAction : IBoardEvent, IViewAction {

        /// <summary>
        /// Provide an event which must resolve before the fence's graph resolves
        /// </summary>
        /// <param name="gate">Gate.</param>
        void AddGate(IBoardEvent gate);

        /// <summary>
        /// Provide a collection of events which must resolve before the fence's graph resolves
        /// </summary>
        /// <param name="gates">Gates.</param>
        void AddGates(IEnumerable<IBoardEvent> gates);

        /// <summary>
        /// Access the graph represented by this fence in the manner it will be delivered to the BoardScene
        /// </summary>
        /// <returns>The gate.</returns>
        IBoardEvent AsGate();
    }
}
