CREATE PROCEDURE [dbo].[SelectAgendaCalendario]
    @IdUsuario INT,
    @Data DATETIME
AS
BEGIN
    -- The active clients on the user's active agendas of that day, in visit order, with the
    -- agenda's functionality, the client's place (its active address, else the client's own
    -- columns) and type.
    SELECT C.Id AS IdCliente, C.Nome AS Cliente, FN.Nome AS Funcionalidade, C.Latitude, C.Longitude,
           COALESCE(E.Logradouro, C.Logradouro) + ', ' + COALESCE(E.Numero, C.Numero) + ' - ' + COALESCE(E.Bairro, C.Bairro)
           + ' - ' + COALESCE(E.Cidade, C.Cidade) + '/' + COALESCE(E.UF, C.UF) AS Endereco,
           C.Codigo, C.IdTipoCliente, TC.Nome AS TipoCliente
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = A.Id AND UCA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente AND C.Ativo = 1
    LEFT JOIN [dbo].[Valor] FN ON FN.Id = A.IdTipoFuncionalidade
    LEFT JOIN [dbo].[Valor] TC ON TC.Id = C.IdTipoCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND CAST(A.DataReferencia AS DATE) = CAST(@Data AS DATE)
    ORDER BY UCA.OrdemVisita, C.Nome
END
