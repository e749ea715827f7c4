CREATE PROCEDURE [dbo].[SelectClienteIntegracaoCyvilia]
AS
BEGIN
    -- The active clients of the Cyvilia company (66) that Cyvilia has not given a code yet, with
    -- their address and the code of their salesperson (their first active link).
    SELECT C.Id AS idCliente,
           ISNULL((SELECT TOP 1 TRY_CAST(NULLIF(U.Codigo, '') AS INT) FROM [dbo].[UsuarioCliente] L
                   INNER JOIN [dbo].[Usuario] U ON U.Id = L.IdUsuario
                   WHERE L.[IdCliente] = C.Id AND L.Ativo = 1 ORDER BY L.Id), 0) AS cod_vendedor,
           C.RazaoSocial AS razao, C.Nome AS fantasia, C.CNPJ AS cnpjcpf, C.[InscricaoEstadual] AS inscricaoestadual,
           C.[Logradouro] AS logradouro, C.[Numero] AS numero, C.[Complemento] AS complemento, C.[Bairro] AS bairro,
           C.[CEP] AS cep, C.[Cidade] AS cidade, C.[UF] AS uf
    FROM [dbo].[Cliente] C
    WHERE C.IdEmpresa = 66
      AND C.Ativo = 1
      AND ISNULL(C.Codigo, '') = ''
    ORDER BY C.Id
END
