using System;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// Restore TeltaTro.ThreeD.LayerControl.Viewmodel.AutoApply to its current value when instance goes out of scope.
    /// </summary>
    public class DisableAutoApply : IDisposable
    {
        readonly bool _saved;
        readonly bool _applyAtEnd;
        readonly LayerControl _lc;
        /// <summary>
        /// Sets TeltaTro.ThreeD.LayerControl.Viewmodel.AutoApply to `false` preserving
        /// the current settting for use when it goes out of scope. 
        /// Optionally applies the result on Dispose() if it was true
        /// </summary>
        /// <param name="lc">the LayerControl</param>
        /// <param name="applyAtEnd"> When true, applies pending changes to LayerControl.ViewModel on exit.</param>
        public DisableAutoApply(LayerControl lc, bool applyAtEnd = true) 
        {
            _lc = lc;
            // Saved so Dispose can restore the caller's setting. When scopes are nested, the inner
            // one saves false.
            _saved = lc.ViewModel.AutoApply;
            _applyAtEnd = applyAtEnd;
            lc.ViewModel.AutoApply = false;
        }

        public void Dispose()
        {
            _lc.ViewModel.AutoApply = _saved;
            // Only reapplies if auto-apply was on before. So with nested scopes, only the
            // outermost one triggers the update.
            if (_saved && _applyAtEnd)
                _lc.ViewModel.AnyPropertyChanged(null, null);
        }
    }
}
