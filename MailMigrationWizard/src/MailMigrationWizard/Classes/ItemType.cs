/*
 * Lists five kinds of mailbox item: mail, calendar, contacts, documents and tasks.
 */
using MailMigrationWizard;

namespace MailMigrationWizard.Classes
{
   public enum ItemType
		{
			MAIL,
			CALENDAR,
			CONTACT,
			DOCUMENTS,
			TASK
		};

}
