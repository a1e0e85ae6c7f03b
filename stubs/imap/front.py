#!/usr/bin/env python3
"""Stand-in for the front of Gmail's IMAP server: TLS on 127.0.0.1:993 before the local Dovecot, passing
bytes both ways. Gmail asks for a command's literal with "+ go ahead"; Dovecot's "+ OK" is given in those
words. Arguments: certificate file, key file, Dovecot's port."""
import asyncio
import ssl
import sys

CERT, KEY, BACKEND_PORT = sys.argv[1], sys.argv[2], int(sys.argv[3])


async def pipe(reader, writer, from_server):
    try:
        while True:
            data = await reader.read(65536)
            if not data:
                break
            if from_server and data == b"+ OK\r\n":
                data = b"+ go ahead\r\n"
            writer.write(data)
            await writer.drain()
    except (OSError, ssl.SSLError):
        pass
    finally:
        if not from_server:
            # The client may hang up straight after its last command: give Dovecot time to finish it.
            await asyncio.sleep(1)
        writer.close()


async def handle(client_reader, client_writer):
    server_reader, server_writer = await asyncio.open_connection("127.0.0.1", BACKEND_PORT)
    await asyncio.gather(pipe(client_reader, server_writer, False), pipe(server_reader, client_writer, True))


async def main():
    context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    context.load_cert_chain(CERT, KEY)
    server = await asyncio.start_server(handle, "127.0.0.1", 993, ssl=context)
    async with server:
        await server.serve_forever()


asyncio.run(main())
