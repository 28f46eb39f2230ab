/*
 * These subclasses add no members; they only give FetchModel instances distinct types, each built
 * through the parameterless constructor.
 */
namespace QuadeTia.Blogger.Models {
    public class NewFetchModel : FetchModel {
        public NewFetchModel() { }
    }

    public class InProgressFetchModel : FetchModel {
        public InProgressFetchModel() { }
    }

    public class DoneFetchModel : FetchModel {
        public DoneFetchModel() { }
    }

    public class BadFetchModel : FetchModel {
        public BadFetchModel() { }
    }
}
