/*
 * Relays memory-option menu commands without touching their data. RegisterEvents binds six
 * MenuCmdEvents ids to handlers, and each handler passes its source and args to Forward under the
 * id it was registered for. Initialize is empty, so nothing is registered until RegisterEvents is
 * called. Destroy only defers to the base controller. Adding an option, setting interleaving or
 * performance, and the matching selection updates all take this same pass-through path.
 */
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    class MemoryOptionCtr : AbstractController
    {
        #region Functions for Initialize/Destroy

        public void Initialize()
        {

        }

        public override void Destroy()
        {
            base.Destroy();
        }

        #endregion

        /// <summary>
        /// Must be called separately, because Initialize registers nothing. Each call binds one
        /// event id to a handler that forwards under that same id.
        /// </summary>
        public void RegisterEvents()
        {
            RegisterHandler(MenuCmdEvents.SET_ADD_MEMORY_OPTION, new EventProcessor(OnSetAddMemoryOption));
            RegisterHandler(MenuCmdEvents.UPDATE_MEMORY_OPTION_SELECTED, new EventProcessor(OnUpdateMemoryOptionSelected));
            RegisterHandler(MenuCmdEvents.SET_ADD_MEMORY_INTERLEAVING, new EventProcessor(OnSetAddMemoryInterleaving));
            RegisterHandler(MenuCmdEvents.SET_ADD_MEMORY_PERFORMANCE, new EventProcessor(OnSetAddMemoryPerformance));
            RegisterHandler(MenuCmdEvents.UPDATE_MEMORY_PERFORMANCE_SELECTED, new EventProcessor(OnUpdateMemoryPerformanceSelected));
            RegisterHandler(MenuCmdEvents.UPDATE_MEMORY_INTERLEAVING_SELECTED, new EventProcessor(OnUpdateMemoryInterleavingSelected));
        }
        #region Private Function

        public void OnSetAddMemoryOption(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.SET_ADD_MEMORY_OPTION, source, args);
        }

        public void OnUpdateMemoryOptionSelected(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.UPDATE_MEMORY_OPTION_SELECTED, source, args);
        }

        public void OnSetAddMemoryInterleaving(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.SET_ADD_MEMORY_INTERLEAVING, source, args);
        }
        /// <summary>
        /// The performance and interleaving handlers follow the same pattern as the option handlers
        /// above: they do not inspect args and only forward them.
        /// </summary>
        public void OnSetAddMemoryPerformance(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.SET_ADD_MEMORY_PERFORMANCE, source, args);
        }
        public void OnUpdateMemoryPerformanceSelected(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.UPDATE_MEMORY_PERFORMANCE_SELECTED, source, args);
        }
        public void OnUpdateMemoryInterleavingSelected(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.UPDATE_MEMORY_INTERLEAVING_SELECTED, source, args);
        }

        #endregion
    }
}
