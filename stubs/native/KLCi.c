/* Stand-in for the licensing toolkit's installer library KLCi.dll (built as a Linux shared object of that name). */
#include <time.h>
#include "klcstate.h"

/* Sets up the licensing client for this installation: records the install date that starts the grace period,
   only when none is recorded yet. */
int KLCi_install_VRS(void)
{
	char date[16];
	time_t now = time(NULL);
	strftime(date, sizeof date, "%Y-%m-%d", localtime(&now));
	klc_write("InstallDate", date, 1);
	return 0;
}
