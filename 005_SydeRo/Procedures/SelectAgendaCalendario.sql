CREATE PROCEDURE [dbo].[SelectAgendaCalendario]
    @IdUsuario INT,
    @Data DATETIME
AS
BEGIN
    -- The active clients on the user's active agendas of that day, in visit order, with the
    -- agenda's functionality, the client's place and type.
    SELECT C.Id AS IdCliente, C.Nome AS Cliente, FN.Nome AS Funcionalidade, C.Latitude, C.Longitude,
           C.Logradouro + ', ' + C.Numero + ' - ' + C.Bairro + ' - ' + C.Cidade + '/' + C.UF AS Endereco,
           C.Codigo, C.IdTipoCliente, TC.Nome AS TipoCliente
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = A.Id AND UCA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente AND C.Ativo = 1
    LEFT JOIN [dbo].[Valor] FN ON FN.Id = A.IdTipoFuncionalidade
    LEFT JOIN [dbo].[Valor] TC ON TC.Id = C.IdTipoCliente
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND CAST(A.DataReferencia AS DATE) = CAST(@Data AS DATE)
    ORDER BY UCA.OrdemVisita, C.Nome
END
