CREATE PROCEDURE [dbo].[SelectUsuarioClienteAgenda]
    @IdUsuario INT,
    @Data NVARCHAR(50)
AS
BEGIN
    -- The clients on the user's active agendas of that day, in visit order.
    SELECT A.Id AS IdAgenda, A.IdUsuario, UC.IdCliente, A.IdTipoFuncionalidade, UCA.OrdemVisita
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = A.Id AND UCA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND CAST(A.DataReferencia AS DATE) = CAST(@Data AS DATE)
    ORDER BY UCA.OrdemVisita, UCA.Id
END
