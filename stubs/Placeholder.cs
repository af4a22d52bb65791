namespace StubsPlaceholder { internal class P {} }
