/*
 * Connects COM connection-point events from Mathcad worksheet and application objects to .NET
 * delegates. Each event source has two types: a sink helper that implements the COM event
 * interface and forwards each callback to whichever of its delegate fields is set, and an event
 * provider that exposes add_ and remove_ methods for each event. Adding a handler looks up the
 * connection point on first use, through the container given to the provider's constructor, then
 * advises a fresh sink helper holding only that handler and keeps it, with its cookie, in a list.
 * Removing a handler unadvises the first helper whose matching field equals it; when the last
 * helper goes, the connection point is released and the list is dropped, so the next add starts
 * over. Every add and remove on a provider locks on the provider itself.
 */
#pragma warning disable 1591

namespace Mathcad
{
    /// <summary>
    /// The COM worksheet event source calls this object through the worksheet event interface.
    /// ClassInterfaceType.None means COM sees only that interface and no class interface; FHidden
    /// marks the type as hidden in type-library browsers. The provider below makes one helper per
    /// registered handler, so a helper usually has exactly one non-null delegate field.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IWorksheetEvents_SinkHelper : Mathcad._IWorksheetEvents
    {
        
        /// <summary>
        /// Set only by the provider's add_Changed. It stays null on helpers that were registered
        /// for Recalculated or Dirtied.
        /// </summary>
        public Mathcad._IWorksheetEvents_ChangedEventHandler m_ChangedDelegate;
        
        /// <summary>
        /// Set only by add_Recalculated. The provider's remove_Recalculated compares against this
        /// field when it searches for the helper to unadvise.
        /// </summary>
        public Mathcad._IWorksheetEvents_RecalculatedEventHandler m_RecalculatedDelegate;
        
        /// <summary>
        /// Set only by add_Dirtied. It is null on every other helper, so remove_Dirtied skips them.
        /// </summary>
        public Mathcad._IWorksheetEvents_DirtiedEventHandler m_DirtiedDelegate;
        
        /// <summary>
        /// The cookie that IConnectionPoint.Advise returned for this helper. The provider passes it
        /// to Unadvise to end exactly this helper's connection.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The COM source invokes this on every advised helper, not just on the helper that holds a
        /// Changed handler. The null check turns the call into a no-op for helpers registered for
        /// another event. For example, with two helpers (one holding a Changed handler, one a
        /// Dirtied handler), a Changed event reaches both, and only the first runs its delegate.
        /// </summary>
        public void Changed()
        {
            if ((this.m_ChangedDelegate != null))
            {
                this.m_ChangedDelegate();
            }
        }
        
        /// <summary>
        /// Forwards a Recalculated callback to the stored handler, if there is one. A helper
        /// registered for Changed or Dirtied receives the call too and ignores it.
        /// </summary>
        public void Recalculated()
        {
            if ((this.m_RecalculatedDelegate != null))
            {
                this.m_RecalculatedDelegate();
            }
        }
        
        /// <summary>
        /// Forwards a Dirtied callback in the same way. Because each helper holds at most the one
        /// handler it was created for, a handler runs once per event for each time it was added.
        /// </summary>
        public void Dirtied()
        {
            if ((this.m_DirtiedDelegate != null))
            {
                this.m_DirtiedDelegate();
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly, such as the provider,
        /// creates helpers. The explicit zero and nulls equal the field defaults. Cookie 0 means
        /// the helper has not yet been advised.
        /// </summary>
        internal _IWorksheetEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ChangedDelegate = null;
            this.m_RecalculatedDelegate = null;
            this.m_DirtiedDelegate = null;
        }
    }
    
    internal sealed partial class _IWorksheetEvents_EventProvider : Mathcad._IWorksheetEvents_Event, global::System.IDisposable
    {
        
        /// <summary>
        /// Holds the object passed to the constructor, cast to IConnectionPointContainer. Init uses
        /// it each time the connection point has to be looked up again after a full release.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds the advised sink helpers in the order they were added. It is null before the first
        /// add and again after the last helper is removed; the remove methods treat null as having
        /// nothing to remove.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// The connection point for the worksheet event interface. Every add method tests it for
        /// null to decide whether Init must run first, and a remove method sets it back to null
        /// after releasing it.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point and starts a new empty helper list. Callers run it only
        /// while holding the lock and only when the connection point is null, so an existing list
        /// is never replaced while helpers are still advised.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // These sixteen bytes form the interface ID that FindConnectionPoint uses to select
            // the connection point for this provider's outgoing event interface.
            System.Guid g = new System.Guid(new byte[] {
                        8,
                        64,
                        217,
                        244,
                        169,
                        176,
                        31,
                        79,
                        144,
                        42,
                        225,
                        152,
                        190,
                        25,
                        134,
                        199});
            // FindConnectionPoint asks the container for the connection point that matches the ID.
            // The result comes back through the out parameter pCP.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // The list is created here, not in the constructor, so a provider that never has a
            // handler added keeps no list and no connection point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Registers a Changed handler by giving it its own COM connection rather than combining it
        /// with other delegates. Adding the same handler twice creates two helpers and two
        /// connections, and the handler then runs twice per event.
        /// </summary>
        public void add_Changed(Mathcad._IWorksheetEvents_ChangedEventHandler handler)
        {
            // Locking on the provider serializes this method with every other add and remove on
            // the same instance. Lazy initialization and the list changes therefore happen as one
            // step.
            lock (this)
            {
                // A null connection point means either the first add ever or an add after a remove
                // released everything. In both cases Init restores the connection point and the
                // list before the helper is advised.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // A new helper starts with all delegate fields null and cookie zero. Only the
                // Changed field is filled below.
                Mathcad._IWorksheetEvents_SinkHelper _IWorksheetEvents_SinkHelper = new Mathcad._IWorksheetEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM source and returns the cookie for this
                // connection. The handler is stored after Advise returns; any callback that
                // arrives in between finds a null field and does nothing.
                this.m_ConnectionPoint.Advise(_IWorksheetEvents_SinkHelper, out cookie);
                _IWorksheetEvents_SinkHelper.m_dwCookie = cookie;
                _IWorksheetEvents_SinkHelper.m_ChangedDelegate = handler;
                // The helper is kept in the list so a later remove can find it by its delegate and
                // unadvise it with its cookie.
                this.m_aEventSinkHelpers.Add(_IWorksheetEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Unregisters one earlier add of the handler. Example: the list holds [A with Changed=h1,
        /// B with Changed=h1]. Calling remove_Changed(h1) gives helperCount 2, matches A at index
        /// 0, removes and unadvises A, then stops; B stays advised. A second call removes B, and
        /// because helperCount is then 1, the connection point is released as well.
        /// </summary>
        public void remove_Changed(Mathcad._IWorksheetEvents_ChangedEventHandler handler)
        {
            lock (this)
            {
                // A null list means nothing is registered, so removing any handler, including one
                // never added, does nothing.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // The count is read before anything is removed. It bounds the scan, and a
                    // value of 1 means the matched helper is the last one in the list.
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    // The do/while body needs at least one element, so an empty list is skipped
                    // here.
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IWorksheetEvents_SinkHelper _IWorksheetEvents_SinkHelper = ((Mathcad._IWorksheetEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IWorksheetEvents_ChangedEventHandler d = _IWorksheetEvents_SinkHelper.m_ChangedDelegate;
                            // Delegate equality requires the same target and method. Helpers
                            // registered for Recalculated or Dirtied have a null Changed field and
                            // fail the first test.
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                // The helper leaves the list before Unadvise is called, and the
                                // scan stops right after, so the shifted indexes are never read
                                // again.
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IWorksheetEvents_SinkHelper.m_dwCookie);
                                // helperCount holds the size before RemoveAt, so 1 here means the
                                // list is now empty. This is true even when the removed helper
                                // belonged to a different event than the last one added.
                                if ((helperCount == 1))
                                {
                                    // ReleaseComObject releases the runtime callable wrapper's
                                    // reference to the connection point. Nulling both fields then
                                    // returns the provider to its initial state, so the next add
                                    // runs Init again.
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only the first match is removed. Each earlier add of the same
                                // handler needs its own remove.
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a Recalculated handler with the same sequence as add_Changed: lock, initialize
        /// if needed, then advise a new helper, store the cookie and handler, and append the helper
        /// to the shared list.
        /// </summary>
        public void add_Recalculated(Mathcad._IWorksheetEvents_RecalculatedEventHandler handler)
        {
            lock (this)
            {
                // The list and connection point are shared by all three worksheet events. A
                // Recalculated handler added after a Changed handler reuses the existing
                // connection point without calling Init.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IWorksheetEvents_SinkHelper _IWorksheetEvents_SinkHelper = new Mathcad._IWorksheetEvents_SinkHelper();
                int cookie = 0;
                // Each advised helper gets its own cookie, so helpers for different events can
                // later be unadvised independently.
                this.m_ConnectionPoint.Advise(_IWorksheetEvents_SinkHelper, out cookie);
                _IWorksheetEvents_SinkHelper.m_dwCookie = cookie;
                // Only the Recalculated field is set. When the source raises Changed or Dirtied,
                // this helper ignores it.
                _IWorksheetEvents_SinkHelper.m_RecalculatedDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IWorksheetEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Searches the shared list for the first helper whose Recalculated field equals the
        /// handler. Example: with [A Changed=h1, B Recalculated=h2], removing h2 skips A at index
        /// 0, matches B at index 1, and unadvises it. helperCount is 2, so A stays connected.
        /// </summary>
        public void remove_Recalculated(Mathcad._IWorksheetEvents_RecalculatedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IWorksheetEvents_SinkHelper _IWorksheetEvents_SinkHelper = ((Mathcad._IWorksheetEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IWorksheetEvents_RecalculatedEventHandler d = _IWorksheetEvents_SinkHelper.m_RecalculatedDelegate;
                            // The match looks only at the Recalculated field, so a handler object
                            // also registered for another event is not touched here.
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IWorksheetEvents_SinkHelper.m_dwCookie);
                                // The connection point is released only when this removal empties
                                // the list, whatever events the earlier helpers were for.
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a Dirtied handler in the same way. The new helper joins the shared list, and
        /// its connection lasts until a matching remove_Dirtied, or until whatever disconnection
        /// Dispose performs.
        /// </summary>
        public void add_Dirtied(Mathcad._IWorksheetEvents_DirtiedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IWorksheetEvents_SinkHelper _IWorksheetEvents_SinkHelper = new Mathcad._IWorksheetEvents_SinkHelper();
                int cookie = 0;
                // The connection point used here is the one Init found for the worksheet event
                // interface, so this helper receives all three callbacks and acts only on Dirtied.
                this.m_ConnectionPoint.Advise(_IWorksheetEvents_SinkHelper, out cookie);
                _IWorksheetEvents_SinkHelper.m_dwCookie = cookie;
                // Assigning the handler after Advise follows the same order as the other add
                // methods; the helper's null check covers the gap.
                _IWorksheetEvents_SinkHelper.m_DirtiedDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IWorksheetEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose Dirtied field equals the handler. A handler that is null
        /// or was never added matches nothing, because a null field is skipped and no equal
        /// delegate is found.
        /// </summary>
        public void remove_Dirtied(Mathcad._IWorksheetEvents_DirtiedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IWorksheetEvents_SinkHelper _IWorksheetEvents_SinkHelper = ((Mathcad._IWorksheetEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IWorksheetEvents_DirtiedEventHandler d = _IWorksheetEvents_SinkHelper.m_DirtiedDelegate;
                            // Only a non-null Dirtied field equal to the handler matches; helpers
                            // for the other two events are passed over.
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IWorksheetEvents_SinkHelper.m_dwCookie);
                                // As in the other remove methods, a count of 1 before removal
                                // means the list is now empty. The connection point is released
                                // and both fields are nulled.
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stopping at the first match leaves any further helpers with the
                                // same handler advised.
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Stores the source object cast to IConnectionPointContainer and makes no other COM call.
        /// The connection point is not looked up until the first add.
        /// </summary>
        public _IWorksheetEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Calls DisconnectSinks, then suppresses finalization for this instance.
        /// </summary>
        public void Dispose()
        {
            this.DisconnectSinks();
            global::System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// The COM application event source calls this object through the application event interface.
    /// As with the worksheet helper, it exposes no class interface and is hidden in type libraries.
    /// Helpers created by the application provider each carry exactly one non-null delegate among
    /// the ten fields.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IApplicationEvents_SinkHelper : Mathcad._IApplicationEvents
    {
        
        /// <summary>
        /// Each of the ten delegate fields matches one application event. Only the add method for
        /// that event sets its field.
        /// </summary>
        public Mathcad._IApplicationEvents_QuitEventHandler m_QuitDelegate;
        
        public Mathcad._IApplicationEvents_WorksheetClosingEventHandler m_WorksheetClosingDelegate;
        
        public Mathcad._IApplicationEvents_WorksheetOpenedEventHandler m_WorksheetOpenedDelegate;
        
        public Mathcad._IApplicationEvents_WindowActivatedEventHandler m_WindowActivatedDelegate;
        
        public Mathcad._IApplicationEvents_WindowDeactivatedEventHandler m_WindowDeactivatedDelegate;
        
        public Mathcad._IApplicationEvents_WorksheetSavingEventHandler m_WorksheetSavingDelegate;
        
        public Mathcad._IApplicationEvents_WorksheetSavedEventHandler m_WorksheetSavedDelegate;
        
        public Mathcad._IApplicationEvents_WorksheetClosedEventHandler m_WorksheetClosedDelegate;
        
        public Mathcad._IApplicationEvents_IdleEventHandler m_IdleDelegate;
        
        /// <summary>
        /// Set by add_WorksheetSavingByAutomation. This is a separate field from the one for
        /// WorksheetSaving, so handlers for the two events are registered and removed
        /// independently.
        /// </summary>
        public Mathcad._IApplicationEvents_WorksheetSavingByAutomationEventHandler m_WorksheetSavingByAutomationDelegate;
        
        /// <summary>
        /// The connection cookie from Advise. remove methods pass it to Unadvise, and it is zero
        /// until the helper is advised.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Called on every advised application helper when the source raises Quit. Only a helper
        /// holding a Quit handler invokes anything.
        /// </summary>
        public void Quit()
        {
            if ((this.m_QuitDelegate != null))
            {
                this.m_QuitDelegate();
            }
        }
        
        /// <summary>
        /// Passes the Worksheet argument received from the COM source straight to the handler.
        /// Helpers for other events ignore the call.
        /// </summary>
        public void WorksheetClosing(Mathcad.Worksheet Wk)
        {
            if ((this.m_WorksheetClosingDelegate != null))
            {
                this.m_WorksheetClosingDelegate(Wk);
            }
        }
        
        /// <summary>
        /// Forwards WorksheetOpened with its Worksheet argument when a handler is stored.
        /// </summary>
        public void WorksheetOpened(Mathcad.Worksheet Wk)
        {
            if ((this.m_WorksheetOpenedDelegate != null))
            {
                this.m_WorksheetOpenedDelegate(Wk);
            }
        }
        
        /// <summary>
        /// Forwards WindowActivated with the Window argument; the null check makes the call a no-op
        /// on helpers registered for other events.
        /// </summary>
        public void WindowActivated(Mathcad.Window Wnd)
        {
            if ((this.m_WindowActivatedDelegate != null))
            {
                this.m_WindowActivatedDelegate(Wnd);
            }
        }
        
        /// <summary>
        /// Forwards WindowDeactivated with the Window argument when a handler is stored.
        /// </summary>
        public void WindowDeactivated(Mathcad.Window Wnd)
        {
            if ((this.m_WindowDeactivatedDelegate != null))
            {
                this.m_WindowDeactivatedDelegate(Wnd);
            }
        }
        
        /// <summary>
        /// WorksheetSaving and WorksheetSavingByAutomation arrive through separate interface
        /// methods. Each reaches only handlers registered for that exact event.
        /// </summary>
        public void WorksheetSaving(Mathcad.Worksheet Wk)
        {
            if ((this.m_WorksheetSavingDelegate != null))
            {
                this.m_WorksheetSavingDelegate(Wk);
            }
        }
        
        /// <summary>
        /// Forwards WorksheetSaved with its Worksheet argument when a handler is stored.
        /// </summary>
        public void WorksheetSaved(Mathcad.Worksheet Wk)
        {
            if ((this.m_WorksheetSavedDelegate != null))
            {
                this.m_WorksheetSavedDelegate(Wk);
            }
        }
        
        /// <summary>
        /// WorksheetClosed has its own field, separate from WorksheetClosing, so each is handled
        /// only by handlers added for that event.
        /// </summary>
        public void WorksheetClosed(Mathcad.Worksheet Wk)
        {
            if ((this.m_WorksheetClosedDelegate != null))
            {
                this.m_WorksheetClosedDelegate(Wk);
            }
        }
        
        /// <summary>
        /// Forwards Idle, which takes no arguments, when a handler is stored.
        /// </summary>
        public void Idle()
        {
            if ((this.m_IdleDelegate != null))
            {
                this.m_IdleDelegate();
            }
        }
        
        /// <summary>
        /// Forwards WorksheetSavingByAutomation when this helper was created for that event.
        /// </summary>
        public void WorksheetSavingByAutomation(Mathcad.Worksheet Wk)
        {
            if ((this.m_WorksheetSavingByAutomationDelegate != null))
            {
                this.m_WorksheetSavingByAutomationDelegate(Wk);
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates helpers. It sets the
        /// cookie to zero and all ten fields to null, which the forwarding methods read as "no
        /// handler".
        /// </summary>
        internal _IApplicationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_QuitDelegate = null;
            this.m_WorksheetClosingDelegate = null;
            this.m_WorksheetOpenedDelegate = null;
            this.m_WindowActivatedDelegate = null;
            this.m_WindowDeactivatedDelegate = null;
            this.m_WorksheetSavingDelegate = null;
            this.m_WorksheetSavedDelegate = null;
            this.m_WorksheetClosedDelegate = null;
            this.m_IdleDelegate = null;
            this.m_WorksheetSavingByAutomationDelegate = null;
        }
    }
    
    internal sealed partial class _IApplicationEvents_EventProvider : Mathcad._IApplicationEvents_Event, global::System.IDisposable
    {
        
        /// <summary>
        /// The source object cast in the constructor; Init queries it for the application
        /// connection point whenever none is held.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// The advised application helpers, shared by all ten events. It is null before the first
        /// add and after the last remove.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// The application event connection point. Its null value is the signal every add method
        /// uses to call Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Performs the same lazy setup as the worksheet provider's Init, but for the application
        /// event interface. It runs only under the lock, while no helpers are advised.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // These sixteen bytes form the interface ID passed to FindConnectionPoint to select
            // the application event connection point.
            System.Guid g = new System.Guid(new byte[] {
                        85,
                        133,
                        59,
                        37,
                        50,
                        129,
                        9,
                        71,
                        174,
                        221,
                        235,
                        137,
                        252,
                        144,
                        163,
                        246});
            // The container returns the matching connection point through pCP, and it is stored
            // for Advise and Unadvise.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // A fresh empty list. Its helpers are tied to the connection point just found, which
            // is the one they will be unadvised from.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Registers a Quit handler with its own helper and connection. Repeating the call with the
        /// same handler advises a second helper.
        /// </summary>
        public void add_Quit(Mathcad._IApplicationEvents_QuitEventHandler handler)
        {
            lock (this)
            {
                // A null connection point here covers both the very first add and an add after the
                // list was emptied and released.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                // Advise returns the cookie that a later remove_Quit passes to Unadvise for this
                // helper.
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_QuitDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Unadvises the first helper whose Quit field equals the handler. When this empties the
        /// list, the connection point is released for all ten events, since they share it.
        /// </summary>
        public void remove_Quit(Mathcad._IApplicationEvents_QuitEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_QuitEventHandler d = _IApplicationEvents_SinkHelper.m_QuitDelegate;
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                // The pre-removal count of 1 is what identifies the last helper.
                                // Any other count leaves the connection point in place for the
                                // remaining helpers.
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a WorksheetClosing handler. Its helper receives every application callback but
        /// acts only on WorksheetClosing.
        /// </summary>
        public void add_WorksheetClosing(Mathcad._IApplicationEvents_WorksheetClosingEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_WorksheetClosingDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes one registration of the WorksheetClosing handler. Example: [A Quit=q, B
        /// WorksheetClosing=c, C WorksheetClosing=c] with handler c gives helperCount 3; A is
        /// skipped, B is removed and unadvised, and C stays advised.
        /// </summary>
        public void remove_WorksheetClosing(Mathcad._IApplicationEvents_WorksheetClosingEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_WorksheetClosingEventHandler d = _IApplicationEvents_SinkHelper.m_WorksheetClosingDelegate;
                            // Helpers for the other nine events have a null WorksheetClosing field
                            // and are skipped.
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a WorksheetOpened handler using the shared list and connection point.
        /// </summary>
        public void add_WorksheetOpened(Mathcad._IApplicationEvents_WorksheetOpenedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_WorksheetOpenedDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the first helper matching the WorksheetOpened handler. A handler that was never
        /// added, or a list that is null, leaves everything unchanged.
        /// </summary>
        public void remove_WorksheetOpened(Mathcad._IApplicationEvents_WorksheetOpenedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_WorksheetOpenedEventHandler d = _IApplicationEvents_SinkHelper.m_WorksheetOpenedDelegate;
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                if ((helperCount == 1))
                                {
                                    // Reached only when the removed helper was the only one.
                                    // Releasing the wrapper and nulling the fields lets the next
                                    // add run Init again.
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a WindowActivated handler. The helper's delegate receives the Window object
        /// from each callback.
        /// </summary>
        public void add_WindowActivated(Mathcad._IApplicationEvents_WindowActivatedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_WindowActivatedDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes one WindowActivated registration by scanning from the start of the list and
        /// stopping at the first equal delegate.
        /// </summary>
        public void remove_WindowActivated(Mathcad._IApplicationEvents_WindowActivatedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_WindowActivatedEventHandler d = _IApplicationEvents_SinkHelper.m_WindowActivatedDelegate;
                            // Equality requires the same target and method, so a different lambda
                            // with identical code would not match.
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a WindowDeactivated handler following the same lock, lazy-init, advise and
        /// append sequence.
        /// </summary>
        public void add_WindowDeactivated(Mathcad._IApplicationEvents_WindowDeactivatedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_WindowDeactivatedDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the first WindowDeactivated helper that matches. Its index is found within the
        /// count captured on entry.
        /// </summary>
        public void remove_WindowDeactivated(Mathcad._IApplicationEvents_WindowDeactivatedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_WindowDeactivatedEventHandler d = _IApplicationEvents_SinkHelper.m_WindowDeactivatedDelegate;
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a WorksheetSaving handler. Its field is separate from the one for
        /// WorksheetSavingByAutomation.
        /// </summary>
        public void add_WorksheetSaving(Mathcad._IApplicationEvents_WorksheetSavingEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_WorksheetSavingDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes one WorksheetSaving registration. Helpers that hold only a
        /// WorksheetSavingByAutomation handler are not matched, even if it is the same delegate.
        /// </summary>
        public void remove_WorksheetSaving(Mathcad._IApplicationEvents_WorksheetSavingEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_WorksheetSavingEventHandler d = _IApplicationEvents_SinkHelper.m_WorksheetSavingDelegate;
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a WorksheetSaved handler with its own advised helper.
        /// </summary>
        public void add_WorksheetSaved(Mathcad._IApplicationEvents_WorksheetSavedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_WorksheetSavedDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the first WorksheetSaved helper that matches, and releases the connection point
        /// if that helper was the last in the list.
        /// </summary>
        public void remove_WorksheetSaved(Mathcad._IApplicationEvents_WorksheetSavedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_WorksheetSavedEventHandler d = _IApplicationEvents_SinkHelper.m_WorksheetSavedDelegate;
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a WorksheetClosed handler. It is kept apart from WorksheetClosing handlers by
        /// using a different field.
        /// </summary>
        public void add_WorksheetClosed(Mathcad._IApplicationEvents_WorksheetClosedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_WorksheetClosedDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes one WorksheetClosed registration. Any duplicate helpers for the same handler
        /// stay advised.
        /// </summary>
        public void remove_WorksheetClosed(Mathcad._IApplicationEvents_WorksheetClosedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_WorksheetClosedEventHandler d = _IApplicationEvents_SinkHelper.m_WorksheetClosedDelegate;
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers an Idle handler. As with every add, one connection is made for each call.
        /// </summary>
        public void add_Idle(Mathcad._IApplicationEvents_IdleEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_IdleDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose Idle field equals the handler, unadvising it by its
        /// stored cookie.
        /// </summary>
        public void remove_Idle(Mathcad._IApplicationEvents_IdleEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_IdleEventHandler d = _IApplicationEvents_SinkHelper.m_IdleDelegate;
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                // Because the count was read before RemoveAt, this branch runs
                                // only when the list has just become empty.
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a WorksheetSavingByAutomation handler. This is the last of the ten add methods
        /// sharing this provider's list.
        /// </summary>
        public void add_WorksheetSavingByAutomation(Mathcad._IApplicationEvents_WorksheetSavingByAutomationEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = new Mathcad._IApplicationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(_IApplicationEvents_SinkHelper, out cookie);
                _IApplicationEvents_SinkHelper.m_dwCookie = cookie;
                _IApplicationEvents_SinkHelper.m_WorksheetSavingByAutomationDelegate = handler;
                this.m_aEventSinkHelpers.Add(_IApplicationEvents_SinkHelper);
            }
        }
        
        /// <summary>
        /// Removes one WorksheetSavingByAutomation registration. Once the final helper of any event
        /// is removed, the provider holds no connection point until the next add.
        /// </summary>
        public void remove_WorksheetSavingByAutomation(Mathcad._IApplicationEvents_WorksheetSavingByAutomationEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    int helperNdx = 0;
                    if ((0 < helperCount))
                    {
                        do
                        {
                            Mathcad._IApplicationEvents_SinkHelper _IApplicationEvents_SinkHelper = ((Mathcad._IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[helperNdx]));
                            Mathcad._IApplicationEvents_WorksheetSavingByAutomationEventHandler d = _IApplicationEvents_SinkHelper.m_WorksheetSavingByAutomationDelegate;
                            // Only this event's field is compared, so a WorksheetSaving helper
                            // holding the same delegate is left in place.
                            if (((d != null) 
                                        && (d.Equals(handler) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(helperNdx);
                                this.m_ConnectionPoint.Unadvise(_IApplicationEvents_SinkHelper.m_dwCookie);
                                if ((helperCount == 1))
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            helperNdx = (helperNdx + 1);
                        }
                        while ((helperNdx < helperCount));
                    }
                }
            }
        }
        
        /// <summary>
        /// Keeps the source as an IConnectionPointContainer and defers all connection-point work
        /// until an add method runs.
        /// </summary>
        public _IApplicationEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Calls DisconnectSinks, then suppresses finalization for this instance, matching the
        /// worksheet provider's Dispose.
        /// </summary>
        public void Dispose()
        {
            this.DisconnectSinks();
            global::System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
