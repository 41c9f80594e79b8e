#!/usr/bin/python3
"""Stand-in for the partner FTPS server, which is not available here.

Serves, on 127.0.0.1, the user ftp-partner with the password the tool holds, over explicit TLS
(AUTH TLS) with Debian's pyftpdlib. Its certificate's subject is exactly CN=*.files.example, issued by
a CA of its own that is added to Mono's trusted roots (cert-sync --user), so the tool's own
certificate check accepts it. It serves SQLEXPR_x64_ENU_2017.zip holding the SQL Server setup
stand-in (stubs/SqlSetup, built first) as setup.exe at the archive's root.

Start: /usr/bin/python3 stubs/PartnerFtps/partner_ftps.py [port] [folder]   (default 2121 /srv/partner-ftps)
"""
import os
import subprocess
import sys
import zipfile

from OpenSSL import crypto
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import TLS_FTPHandler
from pyftpdlib.servers import FTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
SETUP_EXE = os.path.join(HERE, "..", "SqlSetup", "bin", "Debug", "net48", "setup.exe")


class PartnerHandler(TLS_FTPHandler):
    def ftp_SIZE(self, path):
        """Answers SIZE in ASCII mode too, as the partner's server does: FtpWebRequest asks so."""
        current_type, self._current_type = self._current_type, "i"
        try:
            return super().ftp_SIZE(path)
        finally:
            self._current_type = current_type


def make_cert(subject, issuer_cert, issuer_key, serial, is_ca):
    key = crypto.PKey()
    key.generate_key(crypto.TYPE_RSA, 2048)
    cert = crypto.X509()
    cert.set_version(2)
    cert.get_subject().CN = subject
    cert.set_serial_number(serial)
    cert.gmtime_adj_notBefore(-3600)
    cert.gmtime_adj_notAfter(5 * 365 * 24 * 3600)
    cert.set_issuer(issuer_cert.get_subject() if issuer_cert else cert.get_subject())
    cert.set_pubkey(key)
    cert.add_extensions([crypto.X509Extension(b"basicConstraints", True, b"CA:TRUE" if is_ca else b"CA:FALSE")])
    cert.sign(issuer_key or key, "sha256")
    return cert, key


def prepare_certificates(state):
    """The CA and the server certificate are made once and kept in ~/.partner-ftps, outside the served folder."""
    ca_path = os.path.join(state, "ca.pem")
    server_path = os.path.join(state, "server.pem")
    if not os.path.exists(server_path):
        ca_cert, ca_key = make_cert("Partner FTPS stand-in CA " + os.urandom(4).hex(), None, None, 1, True)
        cert, key = make_cert("*.files.example", ca_cert, ca_key, 2, False)
        with open(ca_path, "wb") as f:
            f.write(crypto.dump_certificate(crypto.FILETYPE_PEM, ca_cert))
        with open(server_path, "wb") as f:
            f.write(crypto.dump_certificate(crypto.FILETYPE_PEM, cert))
            f.write(crypto.dump_privatekey(crypto.FILETYPE_PEM, key))
    subprocess.run(["cert-sync", "--quiet", "--user", ca_path], check=True)
    return server_path


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 2121
    root = sys.argv[2] if len(sys.argv) > 2 else "/srv/partner-ftps"
    state = os.path.expanduser("~/.partner-ftps")
    os.makedirs(state, exist_ok=True)
    os.makedirs(root, exist_ok=True)
    with zipfile.ZipFile(os.path.join(root, "SQLEXPR_x64_ENU_2017.zip"), "w") as archive:
        archive.write(SETUP_EXE, "setup.exe")

    authorizer = DummyAuthorizer()
    authorizer.add_user("ftp-partner", "<FTP_PASSWORD>", root, perm="elr")
    handler = PartnerHandler
    handler.certfile = prepare_certificates(state)
    handler.authorizer = authorizer
    handler.passive_ports = range(60000, 60100)
    server = FTPServer(("127.0.0.1", port), handler)
    server.serve_forever()


if __name__ == "__main__":
    main()
