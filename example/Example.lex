%%
%class ExampleLexer
%include Macros.lex
%%
{DIGIT}+ { return 1; }
