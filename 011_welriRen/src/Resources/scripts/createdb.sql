CREATE DATABASE phonesystem OWNER phonesystem ENCODING 'UTF8' TEMPLATE template0
