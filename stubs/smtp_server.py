#!/usr/bin/python3
"""Stand-in for the mail server that the error-report dialog sends through, which no machine here reaches.

A small SMTP server on Debian's python3-aiosmtpd, on 127.0.0.1 at the port given: it offers STARTTLS with a
self-signed certificate for localhost, made at start and added to the current user's Mono trust store
(cert-sync --user), accepts AUTH LOGIN, and writes each message it gets, whole, as an .eml file into the folder given.

Usage: /usr/bin/python3 stubs/smtp_server.py PORT FOLDER   (then run the program with SMTP_HOST=localhost SMTP_PORT=PORT)
"""
import os
import ssl
import subprocess
import sys
import tempfile
import threading

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult


class WriteMessages:
    def __init__(self, folder):
        self.folder = folder
        self.count = 0

    async def handle_DATA(self, server, session, envelope):
        self.count += 1
        with open(os.path.join(self.folder, f"{self.count}.eml"), "wb") as f:
            f.write(envelope.original_content)
        return "250 Message accepted for delivery"


def accept_login(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=mechanism == "LOGIN")


def tls_context():
    folder = tempfile.mkdtemp()
    key, cert = os.path.join(folder, "key.pem"), os.path.join(folder, "cert.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "1", "-subj", "/CN=localhost",
                    "-addext", "subjectAltName=DNS:localhost", "-keyout", key, "-out", cert], check=True, capture_output=True)
    subprocess.run(["cert-sync", "--user", cert], check=True, capture_output=True)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    # Mono's SmtpClient offers only TLS 1.0 here.
    context.minimum_version = ssl.TLSVersion.TLSv1
    context.set_ciphers("DEFAULT:@SECLEVEL=0")
    context.load_cert_chain(cert, key)
    return context


def main():
    port, folder = int(sys.argv[1]), sys.argv[2]
    os.makedirs(folder, exist_ok=True)
    controller = Controller(WriteMessages(folder), hostname="127.0.0.1", port=port, tls_context=tls_context(),
                            require_starttls=True, authenticator=accept_login, auth_require_tls=True)
    controller.start()
    print(f"SMTP stand-in on 127.0.0.1:{port}, writing to {folder}", flush=True)
    try:
        threading.Event().wait()
    finally:
        controller.stop()


if __name__ == "__main__":
    main()
