// CallsReceiver imports this namespace; nothing in the repository is taken from it.
namespace MyPhoneComLibrary.CRM
{
}
