using DraveNo.Models.Models;
using DraveNo.Models.Utilities;
using DraveNo.ViewModels.ViewModels.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace DraveNo.ViewModels.Utilities
{
    /// <summary>
    /// The rules of the profile form, built from the patterns, limits and messages in Constants.
    /// </summary>
    public static class ValidateInput
    {
        public static bool IsValidInputCreateUserForm(string? username, string? ip, string? port)
        {
            return IsValidUsername(username) && IsValidServer(ip) && IsValidPort(port);
        }

        /// <summary>
        /// Sets a helper text for each field whose value breaks its rule and clears it when the
        /// rule holds; an empty field gets no text.
        /// </summary>
        public static void CheckIsValidInputThenSetHelpText(int selectedProfileId, string key, List<RDPProfile> profiles, NewProfileViewModel viewModel)
        {
            viewModel.IsUsernameExists = IsExistProfile(selectedProfileId, key, profiles);

            if (!string.IsNullOrWhiteSpace(viewModel.Username) && !IsValidUsername(viewModel.Username))
            {
                viewModel.UsernameHelperText = Constants.INVALID_CHARACTER;
            }
            else
            {
                viewModel.UsernameHelperText = viewModel.IsUsernameExists ? Constants.USERNAME_EXISTS : string.Empty;
            }

            viewModel.IpHelperText = string.IsNullOrWhiteSpace(viewModel.Ip) || IsValidServer(viewModel.Ip)
                ? string.Empty
                : Constants.INVALID_IP_ADDRESS;

            if (string.IsNullOrWhiteSpace(viewModel.Port) || IsValidPort(viewModel.Port))
            {
                viewModel.PortHelperText = string.Empty;
            }
            else
            {
                viewModel.PortHelperText = Regex.IsMatch(viewModel.Port, Constants.PORT_PATTERN)
                    ? Constants.INVALID_PORT
                    : Constants.ENTER_NUMERIC_VALUE;
            }
        }

        /// <summary>
        /// Whether another profile (a different Id) has the same key.
        /// </summary>
        public static bool IsExistProfile(int selectedProfileId, string key, List<RDPProfile> profiles)
        {
            return profiles.Any(profile => profile.Id != selectedProfileId
                && Convertors.ProfileKeyBuilder(profile.Username, profile.IpAddress, profile.Port.ToString()) == key);
        }

        private static bool IsValidUsername(string? username)
        {
            return !string.IsNullOrWhiteSpace(username) && !Regex.IsMatch(username, Constants.USERNAME_PATTERN);
        }

        /// <summary>
        /// The server, with its HTTPS, HTTP and WWW prefixes taken off, is an IP address or a domain.
        /// </summary>
        private static bool IsValidServer(string? ip)
        {
            if (string.IsNullOrWhiteSpace(ip))
            {
                return false;
            }

            string server = ip;
            foreach (string prefix in new[] { Constants.HTTPS_PREFIX, Constants.HTTP_PREFIX, Constants.WWW_PREFIX })
            {
                if (server.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    server = server.Substring(prefix.Length);
                }
            }

            return Regex.IsMatch(server, Constants.IP_ADDRESS_PATTERN) || Regex.IsMatch(server, Constants.DOMAIN_PATTERN);
        }

        private static bool IsValidPort(string? port)
        {
            return port != null
                && Regex.IsMatch(port, Constants.PORT_PATTERN)
                && int.Parse(port) is >= Constants.MIN_PORT and <= Constants.MAX_PORT;
        }
    }
}
