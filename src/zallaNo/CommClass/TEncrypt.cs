namespace zallaNo.CommClass { public class TEncrypt { public static string Decrypt(string s) { return s; } } }
