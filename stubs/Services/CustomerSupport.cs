// Stands in for the help desk service (FAQ pages, a support conversation, the store-rating prompt): shows nothing here.
public class CustomerSupport {
    public static readonly CustomerSupport Instance = new CustomerSupport();

    public void ShowFAQs() {
    }

    public void ShowConversation() {
    }

    public void ShowAlertToRateApp() {
    }
}
