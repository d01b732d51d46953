/* Stand-in for the licensing toolkit's native admin library KAdminServices.dll (built as a Linux shared object
   of that name): keeps the OEM name and the EULA flag in the toolkit state. */
#include "klcstate.h"

void KAdminServics_SetOEMName(const char *name)
{
	klc_write("OEMName", name ? name : "", 0);
}

void KAdminServics_EULAAccepted(void)
{
	klc_write("EULAAccepted", "1", 0);
}

/* The keys of older versions would move into the shared state here; this machine has none to migrate. */
void KAdminServics_MigrateRegistryKeys(void)
{
}
