/*
 * Main runs three helpers in turn, taking a CSV path, a response file and a regex pattern from
 * args in that order. First it loads rows into the shared per-type store through
 * ConfigurationLoader and starts the load test repeatedly, so each start prints the next row. Then
 * it checks the response text for a SOAP fault and prints the verdict. Last, it reports every
 * match of the pattern in that same text through events, and whether the pattern exists.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.TestTools.LoadTesting;
using Microsoft.VisualStudio.TestTools.WebTesting;
using QA.TFS.Plugins.Load;
using QA.TFS.Rules.Validation;
using QA.TFS.Utils;

namespace QA.TFS.Example
{
    public class Row
    {
        public string User { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Does the host's part: usage CSV RESPONSE PATTERN.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            LoadTest loadTest = new LoadTest();
            ConfigurationLoader<Row> loader = new ConfigurationLoader<Row>();
            loader.FileName = args[0];
            // The handler is set before Initialize, because Initialize is what wires it to the
            // load test's starting event.
            loader.TestStartingEvent = (sender, e) =>
            {
                Row row = SingletonDataAccess<Row>.Instance.Next();
                Console.WriteLine("{0} {1}", row.User, row.Password);
            };
            loader.Initialize(loadTest);
            // The loop bound uses <=, so StartTest runs Count + 1 times.
            for (int i = 0; i <= SingletonDataAccess<Row>.Instance.Datos.Count; i++)
            {
                loadTest.StartTest();
            }

            string text = File.ReadAllText(args[1]);
            ValidationEventArgs validation = new ValidationEventArgs(new WebTestResponse(text));
            // The sender is null, as in the tests; only the event args are used for the result.
            new FaultCodeValidationRule().Validate(null, validation);
            Console.WriteLine("IsValid: {0}", validation.IsValid);
            Console.WriteLine("Message: {0}", validation.Message);

            RegExHelper helper = new RegExHelper();
            helper.Regex = args[2];
            helper.OnMatchFound += (matches, e) =>
            {
                foreach (Match match in matches)
                {
                    Console.WriteLine(match.Value);
                }
            };
            helper.OnMatchNotFound += e => Console.WriteLine("Nothing matched");
            // Exactly one of the two handlers above fires per call.
            helper.ExtractValue(text, EventArgs.Empty);
            Console.WriteLine("Exists: {0}", helper.Exists(text, args[2]));
        }
    }
}
