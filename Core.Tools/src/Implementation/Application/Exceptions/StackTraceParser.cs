/*
 * Parses stack-trace text into method signatures and renders the first few as a compact string
 * that does not depend on language. GetMethodsFrom splits the trace into lines, keeps lines that
 * contain parentheses and passes each to ExtractMethodSignature. Names whose dot-separated
 * segments all have three characters or fewer are replaced by "M" for methods or "P" for
 * parameters. FormatExceptionMessage joins the rendered signatures with no separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Tools.Application.Exceptions;

namespace Core.Tools.Implementation.Application.Exceptions
{
    [Export(InstanceKind.Factory, typeof(IStackTraceParser))]
    public class StackTraceParser : IStackTraceParser
    {
        private const string EncryptedMethodToken = "M";
        private const string EncryptedParameterToken = "P";

        public IEnumerable<IMethodSignature> GetMethodsFrom(string stackTrace, bool replaceEncryptedNames)
        {
            if (stackTrace == null)
            {
                return Enumerable.Empty<IMethodSignature>();
            }

            // Splits only on Environment.NewLine, so text with other line endings stays as one
            // line.
            return stackTrace
                .Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries)
                .Where(s => s.Contains("(") && s.Contains(")"))
                .Select(s => ExtractMethodSignature(s, replaceEncryptedNames))
                .ToArray();
        }

        public string GetCleanExceptionMessage(string stackTrace, int linesToTake)
        {
            return FormatExceptionMessage(GetMethodsFrom(stackTrace, true), linesToTake);
        }

        public IMethodSignature ExtractMethodSignature(string s, bool replaceEncryptedNames)
        {
            // The leading word and whitespace match whatever word precedes the frame. MethodName
            // runs up to the '(' that lets the list match, and each Param capture is the word
            // before a space, so "x A.B(String s, Int32 n)" gives "A.B" with String and Int32. A
            // non-matching line yields an empty name and no parameters.
            var regex = new Regex(@"[\w]+[\s]+(?<MethodName>.+)?[\(]([^a-z\s]*(?<Param>[\w]+)[^a-z\s]*\s[\w\,]*\s?)*[\)]", RegexOptions.IgnoreCase);
            Match match = regex.Match(s);
            
            string methodName = match.Groups["MethodName"].Value;
            IEnumerable<string> methodParameters = match.Groups["Param"].Captures.OfType<object>().Select(capture => capture.ToString());

            if (replaceEncryptedNames)
            {
                methodName = ReplaceEncryptedNamesByTokens(methodName, EncryptedMethodToken);

                methodParameters = methodParameters
                    .Select(parameter => ReplaceEncryptedNamesByTokens(parameter, EncryptedParameterToken));
            }

            return new MethodSignature(methodName, methodParameters.ToArray());
        }

        private string ReplaceEncryptedNamesByTokens(string originalName, string encryptedToken)
        {
            bool replace = IsStringEncrypted(originalName);

            return replace ? encryptedToken : originalName;
        }

        private bool IsStringEncrypted(string name)
        {
            // "a.b.c" counts as encrypted and "Foo.Bar" does not; an empty name has no segments,
            // so All returns true and it counts as well.
            return name
                .Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries)
                .All(s => s.Length <= 3);
        }

        public static string FormatExceptionMessage(IEnumerable<IMethodSignature> methodSignatures, int linesToTake)
        {
            // Take keeps the first linesToTake frames, which in a stack trace are the innermost
            // calls.
            return string.Join("", methodSignatures.Take(linesToTake).Select(ConvertToLanguageInvariantLine));
        }

        public static IStackTraceParser Create()
        {
            return new StackTraceParser();
        }

        public static string ConvertToLanguageInvariantLine(IMethodSignature methodSignature)
        {
            // A name "M" with parameters P and String renders as "M(P, String)"; a null name
            // renders as empty.
            return $"{methodSignature.Name ?? string.Empty}({string.Join(", ", methodSignature.Parameters)})";
        }
    }
}
