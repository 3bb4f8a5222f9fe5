"""FTP server for ServerIO on 127.0.0.1: python3 tests/ftpserver.py FOLDER PORT"""
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

folder, port = sys.argv[1], int(sys.argv[2])
FTPHandler.authorizer = DummyAuthorizer()
FTPHandler.authorizer.add_user("FTP_USERNAME", "FTP_PASSWORD", folder, perm="elrwd")
FTPServer(("127.0.0.1", port), FTPHandler).serve_forever()
