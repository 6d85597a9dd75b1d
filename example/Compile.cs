/*
 * Runs the compiler with four command-line arguments, printing any exception's message and exiting
 * 1, otherwise 0.
 */
#:project ../src/XmlCompiler/XmlCompiler.csproj
try
{
    XmlCompiler.XmlCompiler.Compile(args[0], args[1], args[2], Enum.Parse<XmlCompiler.Endianness>(args[3]));
}
catch (Exception ex)
{
    Console.Error.WriteLine(ex.Message);
    return 1;
}
return 0;
