/*
 * Two kinds of trial limit: a number of days, or minutes of running time.
 */
using System.Windows.Forms;

namespace TrialProtection {
	enum TrialLimitKind {
		Trial_Days,
		Runtime_Minutes
	}
}
