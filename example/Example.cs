/*
 * Loads the drawing named by the first argument, then prints its summary and the appended numbers.
 */
#:project ../src
List<double> pts = new List<double>();
bool ok = new BrileLin.Services().LoadDrawing(args[0], true, 0, 0, pts, out DateTime created, out DateTime updated, out string description);
Console.WriteLine(string.Join("\n", ok, created, updated, description, string.Join(" ", pts)));
