namespace Lanrobex.Application.Services;

using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

public static class PasswordGenerator
{
    public const int PasswordLength = 12;
    public const string Numbers = "0123456789A";
    public const string Letters = "ABCDEFGHJKLMNPQRSTUVWXYZ";

    //Hack en fait il y des "**" devant et derrière car la génération des MDP par id sho genere parfois des caracters spéciaux qui empechent la copie (double click sur les deux premiers mots provoque une selection)
    public static string GenerateDefaultPassword()
    {
        // The result is 16 characters: "**", 12 drawn characters, then "**".
        string allChar = Numbers + Letters;
        StringBuilder password = new StringBuilder();
        password.Append("**");
        // Only eleven characters are drawn here; the branch below always appends the twelfth.
        for (int i = 0; i < PasswordLength - 1; i++)
        {
            // GetInt32's upper bound is exclusive, so every index stays within allChar.
            char c = allChar[RandomNumberGenerator.GetInt32(allChar.Length)];
            password.Append(c);
        }
        // The twelfth character comes from Numbers when no digit was drawn, from Letters when no
        // letter was drawn, otherwise from both sets.
        if (!password.ToString().Any(c => char.IsDigit(c)))
        {
            char randomNumber = Numbers[RandomNumberGenerator.GetInt32(Numbers.Length)];
            password.Append(randomNumber);
        }
        else if (!password.ToString().Any(c => char.IsLetter(c)))
        {
            char randomLetter = Letters[RandomNumberGenerator.GetInt32(Letters.Length)];
            password.Append(randomLetter);
        }
        else
        {
            char cFinale = allChar[RandomNumberGenerator.GetInt32(allChar.Length)];
            password.Append(cFinale);
        }
        password.Append("**");
        return password.ToString();
    }

    public static Random random = new Random();
}
