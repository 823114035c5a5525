// Sends each command-line argument to the control as a request and prints each answer.
class Example {
    static void Main(string[] args) {
        SINGLEELib.Singlee control = new SINGLEELib.Singlee();
        foreach (string request in args) {
            System.Console.WriteLine(control.CardTrans(request));
        }
        control.AboutBox();
    }
}
