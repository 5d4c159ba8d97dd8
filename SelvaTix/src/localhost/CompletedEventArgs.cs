/*
 * Event data for finished asynchronous service calls. One base type keeps the call's result array,
 * and AsyncCompletedEventArgs keeps the error, cancel flag and user state. Every subclass below
 * only forwards its constructor arguments. A handler reads Result, which rethrows any failure
 * first, so the value is reached only for a call that succeeded and was not cancelled.
 */
using System;
using System.ComponentModel;

namespace SelvaTix.localhost {
    /// <summary>
    /// The event data of an asynchronous call of the report web service: the call's results.
    /// </summary>
    public class ReportCompletedEventArgs : AsyncCompletedEventArgs {
        /// <summary>
        /// The call's return values; Result reads only the first element.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Internal, so only code in this assembly builds these. The exception, cancel flag and
        /// user state go to the base class, which reports them through Error, Cancelled and
        /// UserState.
        /// </summary>
        internal ReportCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>The first result of the call; throws the call's error if it failed.</summary>
        public object Result {
            get {
                // RaiseExceptionIfNecessary throws a TargetInvocationException wrapping Error when
                // the call failed, and an InvalidOperationException when it was cancelled. A
                // handler that must not throw checks Error and Cancelled before reading Result.
                this.RaiseExceptionIfNecessary();
                // Needs at least one element in the results array; an empty array makes this throw
                // IndexOutOfRangeException.
                return this.results[0];
            }
        }
    }


    /// <summary>
    /// Each subclass adds no member of its own. The type alone tells a handler which call finished,
    /// and the caller casts Result, typed object, to that call's value.
    /// </summary>
    public class DrillGraphCompletedEventArgs : ReportCompletedEventArgs {
        internal DrillGraphCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class ExportCompletedEventArgs : ReportCompletedEventArgs {
        internal ExportCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class FindGroupCompletedEventArgs : ReportCompletedEventArgs {
        internal FindGroupCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class FindTextCompletedEventArgs : ReportCompletedEventArgs {
        internal FindTextCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class GetGroupLevelDataCompletedEventArgs : ReportCompletedEventArgs {
        internal GetGroupLevelDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class GetLastPageNumberCompletedEventArgs : ReportCompletedEventArgs {
        internal GetLastPageNumberCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class GetPageCompletedEventArgs : ReportCompletedEventArgs {
        internal GetPageCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class GetReportInfoCompletedEventArgs : ReportCompletedEventArgs {
        internal GetReportInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class GetTotallerCompletedEventArgs : ReportCompletedEventArgs {
        internal GetTotallerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class RefreshCompletedEventArgs : ReportCompletedEventArgs {
        internal RefreshCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }

    public class TestReportCompletedEventArgs : ReportCompletedEventArgs {
        internal TestReportCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(results, exception, cancelled, userState) {}
    }
}
